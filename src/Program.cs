/*
 * Runs the server configuration when the first argument is "configuracao", or with no arguments
 * starts the integrator and then polls for an exit file.
 */
using System;
using System.IO;
using System.Threading;
using integradorcore.Application;

namespace IntegradorLinux
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                // Any other first argument skips both branches, so the process ends without doing
                // anything.
                if (args[0].Equals("configuracao"))
                    integradorcore.Application.BootStrap.ConfigServer();
            }
            else
            {
                integradorcore.Application.BootStrap.StartIntegrador();
                bool ctr = false;
                while (!ctr)
                {
                    // The path is fetched again on every pass, and the loop ends only once that
                    // file exists.
                    if(System.IO.File.Exists(integradorcore.Application.BootStrap.GetIntegradorFileExit()))
                    {
                        ctr = true;
                        Console.WriteLine("Exit ERRO!");
                        break;
                    }
                    // Detection lags the file's creation by up to twenty seconds.
                    Thread.Sleep(1000*20);
                }
            }
        }
    }
}
