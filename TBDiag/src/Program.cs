/*
 * Runs a console check of installed components. It loads three strong-named assemblies and tries
 * to instantiate every type in each. It then tries to create four COM objects by ProgID and prints
 * a success or failure line for each. Every check catches its own errors and only writes to the
 * console, so one failure never stops the later checks. With the /fix switch, Main then
 * re-registers the tool DLLs from the install folder, first through .NET COM registration (Regasm)
 * and then through the esriRegasm.exe tool found via the registry (ESRIRegasm).
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;

namespace TBDiag
{
    class Program
    {
        static void Main(string[] args)
        {
            bool fixin = false;

            // The match ignores case but must be the whole argument, so "/FIX" counts while "-fix"
            // or "/fix=1" do not. Any other argument is ignored.
            fixin = args.Where(r => r.ToLower() == "/fix").Count() > 0;
            
            Console.WriteLine("MiraVia Diagnostics Tool v2.10");
            // The tests run in a fixed order and each handles its own errors, so a failed assembly
            // load does not prevent the COM checks.
            TestAssemblies();
            TestQuarteringTool();
            TestMBTool();

            // The fix runs only after all tests, so the printed results show the state before
            // re-registration. The tests are not rerun afterwards.
            if (fixin)
            {
                Console.WriteLine("");
                Console.WriteLine("Attempting to re-register assemblies");
                FixAssemblies();
            }

            Console.WriteLine("");
            Console.WriteLine("Diagnostics completed.");

        }

        /// <summary>
        /// Returns null in each failure case, with a reason in error: looking up the ProgID threw
        /// (no COM activation), the ProgID has no registered type, or its constructor threw. On
        /// success error is empty.
        /// </summary>
        public static object COMCreateObject(string sProgID, out string error)
        {

            error = "";

            Type type;
            object obj;
            // A lookup that throws and a ProgID with no type both end in a null result. They
            // differ only in the message left in error.
            try { type = Type.GetTypeFromProgID(sProgID); }
            catch (Exception e) { error = e.Message; return null; }

            if (type != null)
            {

                try
                {
                    obj = Activator.CreateInstance(type);
                }
                catch (Exception e)
                {
                    error = e.Message;
                    // Activation failures often wrap the real cause, so one level of inner message
                    // is appended, giving text of the form "outer message + inner message".
                    if (e.InnerException != null) error = error + " + " + e.InnerException.Message;
                    obj = null;
                }

            }
            else
            {

                error = "Type not registered.";
                return null;

            }

            return obj;
        }

        public static void TestQuarteringTool()
        {

            Console.WriteLine("");
            Console.WriteLine("Testing Quartering Tool Components");
            Console.WriteLine("----------------------------------");

            string error;

            // The created object is only tested for null and then dropped. Reusing temp and error
            // is sound because COMCreateObject clears error on entry.
            object temp = COMCreateObject("MiraViaArc.QToolbar", out error);
            if (temp == null)
                Console.WriteLine("Unable to create Quartering Toolbar: " + error);
            else
                Console.WriteLine("Quartering Toolbar created successfully.");

            temp = COMCreateObject("MiraViaArc.QuarteringTool", out error);
            if (temp == null)
                Console.WriteLine("Unable to create Quartering Tool: " + error);
            else
                Console.WriteLine("Quartering Tool created successfully.");

            Console.WriteLine("");

        }

        public static void TestSmartLayers()
        {

            string error;
            // The path is built from the Program Files folder as seen by the running process, so a
            // 32-bit process on 64-bit Windows gets the x86 folder.
            string installPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\MiraVia\\Tools\\";

            /* Smart Layer Test */

            Console.WriteLine("");
            Console.WriteLine("Testing Smart Layer Components");
            Console.WriteLine("----------------------------------");


            // A failure here does more than report: it immediately registers the shared DLL both
            // ways. If the second object also fails, the same DLL is registered again. Both
            // helpers return false without output when the file is missing.
            object temp = COMCreateObject("MiraVia.tblToolbar", out error);
            if (temp == null)
            {
                Console.WriteLine("Unable to create Smart Layer Toolbar: " + error);
                Regasm(true, installPath + "Developer\\MiraVia.ArcMap.dll");
                ESRIRegasm(true, installPath + "Developer\\MiraVia.ArcMap.dll");
                
            }
            else
                Console.WriteLine("Smart Layer Toolbar created successfully.");

            temp = COMCreateObject("MiraVia.tbLayer", out error);
            if (temp == null)
            {
                Console.WriteLine("Unable to create Smart Layer: " + error);
                Regasm(true, installPath + "Developer\\MiraVia.ArcMap.dll");
                ESRIRegasm(true, installPath + "Developer\\MiraVia.ArcMap.dll");
                
            }
            else
                Console.WriteLine("Smart Layer created successfully.");

            Console.WriteLine("");

        }

        public static void TestMBTool()
        {

            Console.WriteLine("");
            Console.WriteLine("Testing Metes & Bounds Tool Components");
            Console.WriteLine("--------------------------------------");

            string error;

            object temp = COMCreateObject("MiraViaArc.MBToolbar", out error);
            if (temp == null)
                Console.WriteLine("Unable to create Metes & Bounds Toolbar: " + error);
            else
                Console.WriteLine("Metes & Bounds Toolbar created successfully.");

            // Unlike the quartering test, a failure here returns early, so the success line below
            // is printed only when creation worked.
            temp = COMCreateObject("MiraViaArc.MetesBoundsTool", out error);
            if (temp == null)
            {
                Console.WriteLine("Unable to create Metes & Bounds Tool: " + error);
                return;
            }
            
            Console.WriteLine("Metes & Bounds Tool created successfully.");

        }

        public static bool TestAssembly(string filename, out string error)
        {

            error = "";
            try
            {
                // Load takes a full display name, so binding resolves by name, version, culture
                // and key token rather than by file path. The method returns false only if loading
                // or GetTypes throws. A type that cannot be created is printed but does not fail
                // the assembly.
                Assembly thisAssembly = Assembly.Load(filename);
                // If any type in the assembly cannot be loaded, GetTypes throws and the outer
                // catch reports the whole assembly as failed.
                Type[] class_types = thisAssembly.GetTypes();
                Console.WriteLine("Assembly: " + filename + " has " + class_types.Length.ToString() 
                    + " types");
                
                for (int i = 0; i < class_types.Length; i++)
                {
                    string sTemp = "";

                    try
                    {
                        // This uses the public parameterless constructor. Abstract types,
                        // interfaces and types with only parameterized constructors throw here and
                        // are listed as not creatable. Each created instance is discarded.
                        Activator.CreateInstance(class_types[i]);
                    }
                    catch (Exception ex)
                    {
                        sTemp = ex.Message;
                    }

                    // An empty sTemp means creation succeeded, giving output such as "Type #0: Foo
                    // is Creatable". Numbering is zero-based and follows the order GetTypes
                    // returns.
                    Console.WriteLine("Type #" + i.ToString() + ": " + class_types[i].Name 
                        + " is " + (sTemp == "" ? "Creatable" : "Not creatable: " + sTemp));
                }

            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }

            return true;
        }

        public static void TestAssemblies()
        {

            Console.WriteLine("");
            Console.WriteLine("Testing Assemblies");
            Console.WriteLine("------------------");

            string error;
            // All three display names carry the same version and key token, and each must match
            // what the loader can bind for the check to pass.
            if (!TestAssembly("ArcMiraViaCommon, Version=1.0.40.28, Culture=neutral, PublicKeyToken=4ba449943cb6e1f4", out error))
                Console.WriteLine("Unable to load ArcMiraViaCommon assembly: " + error);
            else
                Console.WriteLine("Loaded ArcMiraViaCommon assembly successfully.");

            if (!TestAssembly("ArcMiraViaQuarteringTool, Version=1.0.40.28, Culture=neutral, PublicKeyToken=4ba449943cb6e1f4", out error))
                Console.WriteLine("Unable to load ArcMiraViaQuarteringTool assembly: " + error);
            else
                Console.WriteLine("Loaded ArcMiraViaQuarteringTool assembly successfully.");

            if (!TestAssembly("ArcMiraViaMetesBoundsTool, Version=1.0.40.28, Culture=neutral, PublicKeyToken=4ba449943cb6e1f4", out error))
                Console.WriteLine("Unable to load ArcMiraViaMetesBoundsTool assembly: " + error);
            else
                Console.WriteLine("Loaded ArcMiraViaMetesBoundsTool assembly successfully.");

            Console.WriteLine("");

        }

        private static void FixAssemblies()
        {

            // This uses the same install root as the Smart Layer test, and all five DLLs are
            // expected in its Developer subfolder.
            string installPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\MiraVia\\Tools\\";

            Console.WriteLine("Registering w/ .NET: MiraVia.ToolServiceClient.dll");
            // All three DLLs are registered with .NET first, then the two tool DLLs through the
            // GIS tool; ToolServiceClient gets only .NET registration. Return values are ignored,
            // so a missing file shows nothing beyond the heading line.
            Regasm(true, installPath + "Developer\\MiraVia.ToolServiceClient.dll");

            Console.WriteLine("Registering w/ .NET: ArcMiraViaMetesBoundsTool.dll");
            Regasm(true, installPath + "Developer\\ArcMiraViaMetesBoundsTool.dll");

            Console.WriteLine("Registering w/ .NET: ArcMiraViaQuarteringTool.dll");
            Regasm(true, installPath + "Developer\\ArcMiraViaQuarteringTool.dll");

            Console.WriteLine("Registering w/ ArcGIS: ArcMiraViaMetesBoundsTool.dll");
            ESRIRegasm(true, installPath + "Developer\\ArcMiraViaMetesBoundsTool.dll");

            Console.WriteLine("Registering w/ ArcGIS: ArcMiraViaQuarteringTool.dll");
            ESRIRegasm(true, installPath + "Developer\\ArcMiraViaQuarteringTool.dll");



        }

        #region Code Files for RegisterForCOM

        /// <summary>
        /// Registers the assembly.
        /// </summary>
        /// <param name="register">flag to register (true) or unregister (false).</param>
        /// <returns>true, if the registration was successful.</returns>
        private static bool Regasm(bool register, string file)
        {
            try
            {
                // A null, empty or missing path returns false with no message. Only exceptions
                // from loading or registering reach the catch that prints "Unable to register".
                if (string.IsNullOrEmpty(file))
                    return false;

                if (!File.Exists(file))
                    return false;

                RegistrationServices regAsm = new RegistrationServices();

                // LoadFrom loads the DLL by path into this process, and it stays loaded for the
                // rest of the run.
                Assembly interop = Assembly.LoadFrom(file);

                if (register)
                {
                    // SetCodeBase records the file's location in the registry, so COM clients can
                    // find a DLL that is not in the global assembly cache.
                    regAsm.RegisterAssembly(interop, AssemblyRegistrationFlags.SetCodeBase);
                }
                else
                {
                    try
                    {
                        // An unregistration failure returns false silently. A registration failure
                        // instead reaches the outer catch and is printed.
                        regAsm.UnregisterAssembly(interop);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception excep)
            {
                Console.WriteLine("Unable to register: " + file + " - " + excep.Message);
            }

            return false;
        }

        /// <summary>
        /// Registers the interop assembly.
        /// </summary>
        /// <param name="register">flag to register (true) or unregister (false).</param>
        /// <returns>true, if the registration was successful.</returns>
        private static bool ESRIRegasm(bool register, string file)
        {
            try
            {
                if (string.IsNullOrEmpty(file))
                    return false;

                if (!File.Exists(file))
                    return false;

                string esriPath = "";

                try
                {
                    // If the key or the InstallDir value is absent, OpenSubKey or GetValue yields
                    // null. The following call then throws, and this catch turns that into a
                    // silent false. For example, InstallDir "C:\Apps\GIS" becomes
                    // "C:\Apps\GIS\bin\".
                    RegistryKey esriPathHKLM = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ESRI\ArcGIS");
                    esriPath = esriPathHKLM.GetValue("InstallDir").ToString();
                    if (!esriPath.EndsWith("\\")) esriPath += "\\";
                    esriPath += "bin\\";
                }
                catch (Exception)
                {
                    return false;
                }

                using (Process p = new Process())
                {
                    p.StartInfo.FileName = esriPath + "esriRegasm.exe";
                    // The file path is quoted so spaces in the Program Files path stay intact. "
                    // /u" is appended below only when unregistering.
                    p.StartInfo.Arguments = "\"" + file + "\"" + " /p:Desktop /s";
                    p.StartInfo.WorkingDirectory = esriPath;

                    if (register)
                    {
                        // If the executable cannot start, Start throws. For registration that
                        // reaches the outer catch and prints a message; for unregistration the
                        // inner catch returns false silently.
                        p.Start();
                        // WaitForExit blocks until the tool finishes, but its exit code is never
                        // read. So true means only that the process ran, not that registration
                        // succeeded.
                        p.WaitForExit();
                    }
                    else
                    {
                        try
                        {
                            p.StartInfo.Arguments += " /u";
                            p.Start();
                            p.WaitForExit();
                        }
                        catch
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception excep)
            {
                Console.WriteLine("Unable to register with ArcGIS: " + file + " - " + excep.Message);
            }

            return false;
        }

        private static void Log(string message)
        {
        }

        #endregion
    }
}
