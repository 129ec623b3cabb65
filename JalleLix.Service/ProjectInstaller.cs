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
        private System.ServiceProcess.ServiceInstaller Core;        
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
            this.Core = new System.ServiceProcess.ServiceInstaller();            
            
            // 
            // serviceProcessInstaller
            //             
            this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;      

            // 
            // Core
            //                       
            this.Core.DisplayName = "JalleLix";
            this.Core.ServiceName = "JalleLix";
            this.Core.StartType = System.ServiceProcess.ServiceStartMode.Automatic;            
  
            this.Installers.AddRange(new Installer[] { 
            this.serviceProcessInstaller,
            this.Core});
        }
    }
}
