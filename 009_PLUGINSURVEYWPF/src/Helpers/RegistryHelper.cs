/*
 * Wraps Windows registry access under one root hive chosen when the helper is created, with the
 * current user hive as the default. Each method picks the hive by switching on RegistryModeUsed.
 * ReadRegistry, WriteRegistry and DeleteRegistry all call CheckRegistry first as their existence
 * test. Every method catches all exceptions and reports failure only through its return value
 * (false or null), so a caller cannot tell a missing key from denied access. Keys are opened
 * read-only everywhere except in WriteRegistry.
 */
using Microsoft.Win32;

namespace PLUGIN_SURVEY_WPF.Helpers
{
      public class RegistryHelper
      {
            public enum RegistryMode
            {
                  HKEY_CURRENT_USER,
                  HKEY_LOCAL_MACHINE,
                  HKEY_CLASSES_ROOT
            }

            /// <summary>
            /// This can be changed after construction, and each call reads it afresh, so later
            /// calls use the new hive.
            /// </summary>
            public RegistryMode RegistryModeUsed { get; set; }

            /// <summary>
            /// The default constructor targets HKEY_CURRENT_USER, which is the hive
            /// ServiceConditions and ServiceWeb read from.
            /// </summary>
            public RegistryHelper()
            {
                  RegistryModeUsed = RegistryMode.HKEY_CURRENT_USER;
            }

            public RegistryHelper(RegistryMode eMode)
            {
                  RegistryModeUsed = eMode;
            }

            /// <summary>
            /// Returns true only when OpenSubKey finds the subkey, because OpenSubKey returns null
            /// for a missing path. A thrown error, such as a security exception, also gives false,
            /// and so does a mode outside the three cases, since it leaves the key null.
            /// </summary>
            public bool CheckRegistry(string path)
            {
                  RegistryKey oRegistryKey = null;

                  try
                  {
                        switch(RegistryModeUsed)
                        {
                              case RegistryMode.HKEY_CURRENT_USER:
                                    oRegistryKey = Registry.CurrentUser.OpenSubKey(path);
                                    break;
                              case RegistryMode.HKEY_LOCAL_MACHINE:
                                    oRegistryKey = Registry.LocalMachine.OpenSubKey(path);
                                    break;
                              case RegistryMode.HKEY_CLASSES_ROOT:
                                    oRegistryKey = Registry.ClassesRoot.OpenSubKey(path);
                                    break;
                        }

                        return oRegistryKey != null;
                  }
                  catch { return false; }
            }

            /// <summary>
            /// Returns the value as a string, or null when the subkey or value is missing, when the
            /// value's text is empty, or when any call throws; it never returns an empty string.
            /// For example, a DWORD value of 1 comes back as "1" through ToString.
            /// </summary>
            public string ReadRegistry(string path, string key)
            {
                  RegistryKey oRegistryKey = null;
                  string sValue = string.Empty;

                  try
                  {
                        if(CheckRegistry(path))
                        {
                              switch(RegistryModeUsed)
                              {
                                    case RegistryMode.HKEY_CURRENT_USER:
                                          oRegistryKey = Registry.CurrentUser.OpenSubKey(path);
                                          break;
                                    case RegistryMode.HKEY_LOCAL_MACHINE:
                                          oRegistryKey = Registry.LocalMachine.OpenSubKey(path);
                                          break;
                                    case RegistryMode.HKEY_CLASSES_ROOT:
                                          oRegistryKey = Registry.ClassesRoot.OpenSubKey(path);
                                          break;
                              }
                              // GetValue returns null for a value name that is not present under
                              // the key, which leaves sValue empty, so the method returns null.
                              object oRegValue = oRegistryKey.GetValue(key);
                              if(oRegValue != null)
                              {
                                    sValue = oRegValue.ToString();
                              }
                        }

                        return !string.IsNullOrEmpty(sValue) ? sValue : null;
                  }
                  catch { return null; }
            }

            /// <summary>
            /// Creates the subkey when it is missing, then reopens it writable and stores value as
            /// a string value. Any failure, such as lacking write rights to HKEY_LOCAL_MACHINE,
            /// returns false.
            /// </summary>
            public bool WriteRegistry(string path, string key, string value)
            {
                  RegistryKey oRegistryKey = null;

                  try
                  {
                        switch(RegistryModeUsed)
                        {
                              case RegistryMode.HKEY_CURRENT_USER:
                                    if(!CheckRegistry(path))
                                    {
                                          Registry.CurrentUser.CreateSubKey(path);
                                    }
                                    // Passing true asks OpenSubKey for a writable handle, which
                                    // SetValue needs.
                                    oRegistryKey = Registry.CurrentUser.OpenSubKey(path, true);
                                    break;
                              case RegistryMode.HKEY_LOCAL_MACHINE:
                                    if(!CheckRegistry(path))
                                    {
                                          Registry.LocalMachine.CreateSubKey(path);
                                    }
                                    oRegistryKey = Registry.LocalMachine.OpenSubKey(path, true);
                                    break;
                              case RegistryMode.HKEY_CLASSES_ROOT:
                                    if(!CheckRegistry(path))
                                    {
                                          Registry.ClassesRoot.CreateSubKey(path);
                                    }
                                    oRegistryKey = Registry.ClassesRoot.OpenSubKey(path, true);
                                    break;
                        }

                        // SetValue overwrites an existing value of the same name. If the mode
                        // matched no case, the key is null and the resulting exception makes the
                        // method return false.
                        oRegistryKey.SetValue(key, value);
                        return true;
                  }
                  catch { return false; }
            }

            /// <summary>
            /// Returns false when the subkey does not exist. It also returns false when
            /// DeleteSubKey throws, which it does for a key that still has subkeys.
            /// </summary>
            public bool DeleteRegistry(string path)
            {
                  try
                  {
                        if(CheckRegistry(path))
                        {
                              switch(RegistryModeUsed)
                              {
                                    case RegistryMode.HKEY_CURRENT_USER:
                                          Registry.CurrentUser.DeleteSubKey(path);
                                          break;
                                    case RegistryMode.HKEY_LOCAL_MACHINE:
                                          Registry.LocalMachine.DeleteSubKey(path);
                                          break;
                                    case RegistryMode.HKEY_CLASSES_ROOT:
                                          Registry.ClassesRoot.DeleteSubKey(path);
                                          break;
                              }

                              return true;
                        }
                        return false;
                  }
                  catch { return false; }
            }
      }
}
