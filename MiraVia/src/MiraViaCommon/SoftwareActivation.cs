/*
 * Answers licensing queries from two static flags, so every instance shares one result. The first
 * construction in a process runs SystemCheck once. If DigitialSignature.Verify fails, it shows a
 * message and marks the system invalid. After that, every query returns its invalid-case value:
 * expired, not trial, no module activated and an Abort dialog result. If the check passes, the
 * queries return fixed values: not expired, not trial, every module activated, zero days and uses
 * remaining, and OK from the dialog. PostUsage does nothing.
 */
using System.Windows.Forms;

namespace MiraViaCommon
{
	public class SoftwareActivation
	{
          private static bool _SystemChecked = false;
          private static bool _SystemInvalid = false;

          public SoftwareActivation()
          {
            SystemCheck();
          }
          
          private void SystemCheck()
          {
            if (_SystemChecked)
              return;
            // The flag is set before verification, so a failed check shows its message only once,
            // even when more instances are created later.
            _SystemChecked = true;

            string szFilePath = "";

            if (!DigitialSignature.Verify(szFilePath)) {
              MessageBox.Show("The MiraVia license file is corrupted. Please reinstall the application.");
              _SystemInvalid = true;
              return;
            }
          }

          public void PostUsage(string moduleId, string extra)
          {
          }

          public string GetMachineId()
          {
            if (_SystemInvalid)
              return "";
            return "";
          }

          //This applies to the whole program. This is helpful if all modules are expired.
          public bool IsExpired()
          {
            if (_SystemInvalid)
              return true;
            
            return false;
          }

          public bool IsTrial()
          {
            if (_SystemInvalid)
              return false;
            return false;
          }

          public bool IsModuleActivated(string moduleId)
          {
            if (_SystemInvalid)
              return false;
            return true;
          }

          public int GetModuleDaysRemaining(string moduleId)
          {
            if (_SystemInvalid)
              return 0;
            return 0;
          }

          public int GetModuleUsesRemaining(string moduleId)
          {
            if (_SystemInvalid)
              return 0;
            return 0;
          }

          public string GetKeyString()
          {
            if (_SystemInvalid)
              return "";
            return "";
          }

          public DialogResult ShowRegistrationDialog()
          {
            if (_SystemInvalid)
              return DialogResult.Abort;;
            return DialogResult.OK;
          }

	}
}
