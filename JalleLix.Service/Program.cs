/*
 * Acts as a command-line installer when run interactively and as the service host otherwise. With
 * "--install" it registers the executable through this assembly's installers, starts the service
 * and waits until it is running. With "--uninstall" it stops the service, unregisters it and also
 * runs sc delete. In both cases errors are written to standard error and the exit code is set to
 * 1. Under the service control manager it runs one Service instance and logs any exception that
 * escapes ServiceBase.Run.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Reflection;
using System.Configuration.Install;
using System.Diagnostics;

namespace JalleLix
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        static void Main(string[] args)
        {
            if (Environment.UserInteractive)
            {
                // The arguments are joined without separators, so only a single exact argument
                // matches a case. "--install x" becomes "--installx" and does nothing, and so does
                // running with no argument.
                string parameter = string.Concat(args);
                switch (parameter)
                {
                    case "--install":
                        try
                        {
                            // InstallHelper runs ProjectInstaller, which is marked with
                            // RunInstaller and sets the service name used by the controller below.
                            ManagedInstallerClass.InstallHelper(new string[] { Assembly.GetExecutingAssembly().Location});
                            using (ServiceController sc = new ServiceController("JalleLix"))
                            {
                                sc.Start();
                                sc.WaitForStatus(ServiceControllerStatus.Running);
                                sc.Dispose();
                            }
                        }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine(e.Message);
                            Environment.ExitCode = 1;
                        }
                        break;

                    case "--uninstall":
                        try
                        {
                            using (ServiceController sc = new ServiceController("JalleLix"))
                            {
                                sc.Stop();
                                sc.WaitForStatus(ServiceControllerStatus.Stopped);
                                sc.Dispose();
                            }
                            ManagedInstallerClass.InstallHelper(new string[] { "/u", Assembly.GetExecutingAssembly().Location});
                            // sc delete is started as a separate process; it is not waited on and
                            // its result is not checked.
                            Process.Start("sc", "delete JalleLix");
                        }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine(e.Message);
                            Environment.ExitCode = 1;
                        }
                        break;
                }
            }
            else
            {
                ServiceBase[] ServicesToRun = new ServiceBase[] { new Service() };
                try
                {
                    ServiceBase.Run(ServicesToRun);
                }catch(Exception e)
                { 
                    Log log = new Log();
                    log.Send(e.Message);
                }
            }
        }
    }
}
