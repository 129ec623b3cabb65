/*
 * Installer found through RunInstaller(true). It registers the service to run under the
 * LocalSystem account and to start automatically. Its service name must match the name that
 * Program passes to ServiceController and that Service sets in InitializeComponent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Runtime.ConstrainedExecution;

namespace JalleLix
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller serviceInstaller;        
        private System.ComponentModel.IContainer components = null;   
             
        public ProjectInstaller()
        {          
            InitializeComponent();
        }
                      
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller = new System.ServiceProcess.ServiceInstaller();            
            
            // 
            // serviceProcessInstaller
            //             
            this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;      

            // 
            // serviceInstaller
            //                       
            this.serviceInstaller.DisplayName = "JalleLix";
            this.serviceInstaller.ServiceName = "JalleLix";
            this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;            
  
            this.Installers.AddRange(new Installer[] { 
            this.serviceProcessInstaller,
            this.serviceInstaller});
        }
    }
}
