/*
 * Runs a background worker that sends each file in the "envio" folder to the TCP server named in
 * "servidor.conf" and then deletes it. ConfigServer must write that "host:porta" file before
 * StartIntegrador, and any error ends the worker.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace integradorcore.Application
{
    public static class BootStrap
    {
        public static string GetIntegradorFileExit()
        {
            return "integrador.exit";
        }

        public static void ConfigServer()
        {
            Console.Write("Servidor (host:porta): ");
            File.WriteAllText("servidor.conf", Console.ReadLine());
        }

        public static void StartIntegrador()
        {
            // Removing the old exit file means that if it exists later, it holds a failure from
            // this run.
            File.Delete(GetIntegradorFileExit());
            new Thread(Integrar) { IsBackground = true }.Start();
        }

        static void Integrar()
        {
            try
            {
                string[] servidor = File.ReadAllText("servidor.conf").Split(':');
                Directory.CreateDirectory("envio");
                while (true)
                {
                    foreach (string arquivo in Directory.GetFiles("envio"))
                    {
                        // Each file gets its own connection, and the file is deleted only after a
                        // completed write, so a failed send keeps the file.
                        using (TcpClient cliente = new TcpClient(servidor[0], int.Parse(servidor[1])))
                            cliente.GetStream().Write(File.ReadAllBytes(arquivo));
                        File.Delete(arquivo);
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception erro)
            {
                File.WriteAllText(GetIntegradorFileExit(), erro.Message);
            }
        }
    }
}
