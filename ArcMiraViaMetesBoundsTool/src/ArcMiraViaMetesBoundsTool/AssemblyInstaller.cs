/*
 * Installer component that the .NET install tools pick up through RunInstaller(true). After the
 * standard install steps it registers the assembly's public types for COM, and on uninstall it
 * removes that registration after the base steps run.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Configuration.Install;

namespace ArcMiraViaMetesBoundsTool
{
    [RunInstaller(true)]
    public class AssemblyInstaller : Installer
    {
        private IContainer components;

        public AssemblyInstaller()
        {
            InitializeComponent();
           

        }
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            // SetCodeBase writes the assembly's file path into the registration, so COM clients
            // can load it from where it was installed rather than from the global assembly cache.
            RegistrationServices regSrv = new RegistrationServices();
            regSrv.RegisterAssembly(this.GetType().Assembly,
                AssemblyRegistrationFlags.SetCodeBase);
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            RegistrationServices regSrv = new RegistrationServices();
            regSrv.UnregisterAssembly(this.GetType().Assembly);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

    }
}
