/*
 * Stores and reads named string settings in the data slots of the current AppDomain, so any code
 * in the same application domain sees the same values without passing them around. GetValue and
 * SetValue are the only access points; the other getters and setters wrap them with fixed keys and
 * defaults, and many swallow exceptions. InitAppDomain writes the product and sub-product keys
 * that ApplicationData reads to build its folders and that the mode checks below inspect. It
 * therefore needs to run before those paths are computed.
 */
using System;
using System.Windows;
using SelteRio.ProgressBar;

namespace SelteRio.Utilities.AppDomainUtils
{
    public class ConfigAppDomain
    {
        /// <summary>
        /// These keys are public, writable statics; reassigning one changes which slot every later
        /// get or set uses.
        /// </summary>
        public static string DesiredLanguageDomainKey = "SmartDockDesiredLanguage";
        public static string SmartDockVendorPanelNameDomainKey = "SmartDockVendorPanelName";
        public static string SmartDockVendorDomainKey = "SmartDockVendorDomainValue";

        /// <summary>
        /// Returns the full library path.
        /// </summary>
        /// <returns></returns>
        public static string GetComponentLibaryPathToMetricOrImperial()
        {
            // Reads the LibraryPathFull key, which is separate from the LibraryPath key written by
            // SetComponentLibaryPath.
            return GetValue("PelreLiaRevitBidExtentionsH8.LibraryPathFull", "");
        }

        public static void SetComponentLibaryPath(string path)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsH8.LibraryPath", path);
            }
            catch (Exception x)
            {
            }
        }

        /// <summary>
        /// Should be mainly used in Revit Config!
        /// Normally for other tools use GetComponentLibaryPathDomain()
        /// </summary>
        public static string GetComponentLibaryPath()
        {
            return GetValue("PelreLiaRevitBidExtentionsH8.LibraryPath", "");
        }

        public static void SetComponentLibaryPathDomain(string path)
        {
            try
            {
                SetValue("SelteRio.Domain.LibraryPath", path);
            }
            catch (Exception x)
            {
            }
        }

        public static string GetComponentLibaryPathDomain()
        {
            try
            {
                return GetValue("SelteRio.Domain.LibraryPath", "");
            }
            catch (Exception x)
            {

            }
            return "";
            
        }

        public static string GetComponentDataFolderPathDomain()
        {
            try
            {
                return GetValue("Ac.Domain.DataFolderPath", "");
            }
            catch (Exception)
            {

            }
            return "";


        }

        /// <summary>
        /// Any exception from AppDomain.SetData is swallowed, so a failed write is silent.
        /// </summary>
        public static void SetValue(string code, string value)
        {
            try
            {
                AppDomain.CurrentDomain.SetData(code, value);
            }
            catch (Exception x)
            {
            }
        }

        /// <summary>
        /// Returns defaultValue when the slot is unset or holds null, or when the read throws. Data
        /// that is not a string comes back through ToString.
        /// </summary>
        public static string GetValue(string code, string defaultValue)
        {
            try
            {
                object value = AppDomain.CurrentDomain.GetData(code);
                if (value != null)
                {
                    return value.ToString();
                }

                return defaultValue;
            }
            catch (Exception x)
            {
            }

            return defaultValue;
        }

        /// <summary>
        /// Matches DOCUMENTATION exactly and case-sensitively in either the sub-product key or its
        /// CLT variant. Unset keys read as empty and never match.
        /// </summary>
        public static bool IsSmartDocumentation()
        {
            if (GetValue("ApplicationData_SubProductH8", "") == "DOCUMENTATION")
            {
                return true;
            }
            if (GetValue("ApplicationData_SubProductH8CLT", "") == "DOCUMENTATION")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True for sub-product CLT or OAK; only the main sub-product key is checked here, not its
        /// CLT variant.
        /// </summary>
        public static bool IsWoodFramingClt()
        {
            if (GetValue("ApplicationData_SubProductH8", "") == "CLT" || GetValue("ApplicationData_SubProductH8", "") == "OAK")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This combined check is what makes ApplicationData.GetFileName switch to the static
        /// sub-product folder key.
        /// </summary>
        public static bool IsWoodFramingCltOrSmartDocumentation()
        {
            if (IsWoodFramingClt())
            {
                return true;
            }
            if (IsSmartDocumentation())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the localization language, help URL, product and sub-product keys, then hides the
        /// progress cancel button and clears the active function. SetValue already swallows its own
        /// errors, so the outer catch matters only if Progress.HideCancelButton throws. In that
        /// case the active-function reset is skipped.
        /// </summary>
        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductH8,
                                            string ApplicationData_SubProductH8, String HelpURL)
        {
            try
            {
                //Setze allgemeine Domain-Eigenschaften
                SetValue("PelreLiaRevitBidExtentionsH8.LocalizationLanguage", LocalizationLanguage);
                SetValue("PelreLiaRevitBidExtentionsH8.HelpURL", HelpURL);
                SetValue("ApplicationData_ProductH8", ApplicationData_ProductH8);
                SetValue("ApplicationData_SubProductH8", ApplicationData_SubProductH8);


                Progress.HideCancelButton();
                SetValue("PelreLiaRevitBidExtentionsH8.ActiveFunction", "");
            }
            catch (Exception x)
            {
            }
        }

        /// <summary>
        /// Runs the four-argument initialization first, then stores the component display name.
        /// </summary>
        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductH8, string ApplicationData_SubProductH8, String HelpURL, string ComponentDisplayName)
        {
            InitAppDomain(LocalizationLanguage, ApplicationData_ProductH8, ApplicationData_SubProductH8, HelpURL);
            SetComponentDisplayName(ComponentDisplayName);
        }

        public static void SetComponentDisplayName(string ComponentDisplayName)
        {
            SetValue("PelreLiaRevitBidExtentionsH8.ComponentDisplayName", ComponentDisplayName);
        }

        public static void SetComponentName(string componentName)
        {
            SetValue("PelreLiaRevitBidExtentionsH8.ComponentName", componentName);
        }

        public static string GetComponentDisplayName()
        {
            return GetValue("PelreLiaRevitBidExtentionsH8.ComponentDisplayName", "");
        }

        public static void SetActiveFunction(string value)
        {
            SetValue("PelreLiaRevitBidExtentionsH8.ActiveFunction", value);
        }

        public static string GetActiveFunction()
        {
            return GetValue("PelreLiaRevitBidExtentionsH8.ActiveFunction", "");
        }

        public static string GetComponentName()
        {
            return GetValue("PelreLiaRevitBidExtentionsH8.ComponentName", "tools4revit");
        }

        public static void SetDisplayVersion(string displayVersion)
        {
            SetValue("PelreLiaRevitBidExtentionsH8.DisplayVersion", displayVersion);
        }

        public static string GetDisplayVersion()
        {
            return GetValue("PelreLiaRevitBidExtentionsH8.DisplayVersion", "");
        }

        public static void SetComponentProgramDataForlder(string programDataForlder)
        {
            SetValue("PelreLiaRevitBidExtentionsH8.ProgramDataForlder", programDataForlder);
        }

        public static string GetComponentProgramDataForlder()
        {
            return GetValue("PelreLiaRevitBidExtentionsH8.ProgramDataForlder", "");
        }

        /// <summary>
        /// Opens the stored help URL only when one is set; failures from the link launcher are
        /// swallowed.
        /// </summary>
        public static void ShowHelp()
        {
            try
            {
                var helpUrl = GetHelpUrl();
                if (!string.IsNullOrEmpty(helpUrl))
                {
                    WebUtils.HttpLinkLauncher.OpenLink(helpUrl);
                }
            }
            catch (Exception)
            {
            }
        }

        public static string GetHelpUrl(string defaultValue = "")
        {
            return GetValue("PelreLiaRevitBidExtentionsH8.HelpURL", defaultValue);
        }

        public static void SetComponentLibraryUnitType(string unitType)
        {
            try
            {
                SetValue("Ac.RevitTRME.Extentions.LibraryUnitType", unitType);
            }
            catch (Exception x)
            {
            }
        }

        public static string GetComponentLibraryUnitType()
        {
            try
            {
                return GetValue("Ac.RevitTRME.Extentions.LibraryUnitType", "");
            }
            catch (Exception x)
            {
            }

            return "";
        }

        //AppGuid
        public static string GetHelpAdress(Ac.Products.Component component)
        {
            // Looks up the component's AppGuid parameter and reads the domain key formed by
            // appending HelpUrl to its value; for example, AppGuid abc reads key abcHelpUrl. A
            // missing or blank parameter or URL, or any exception, gives an empty string.
            try
            {
                var par = component.Parameters.Find(x => x.Key == "AppGuid");
                if (par != null && !string.IsNullOrWhiteSpace(par.Value))
                {
                    var helpLink = GetValue(par.Value + "HelpUrl", "");
                    if (!string.IsNullOrWhiteSpace(helpLink))
                    {
                        return helpLink;
                    }
                }
            }
            catch (Exception x)
            {
            }

            return string.Empty;
        }

        public static void SetDesiredLanguage(string twoLetterIsoLanguage)
        {
            // Blank or whitespace input is stored as en, so the slot holds a non-empty code after
            // every call.
            if (string.IsNullOrWhiteSpace(twoLetterIsoLanguage))
            {
                twoLetterIsoLanguage = "en";
            }
            SetValue(DesiredLanguageDomainKey, twoLetterIsoLanguage);
        }

        public static string GetDesiredLanguage(string defaultValue = "en")
        {
            return GetValue(DesiredLanguageDomainKey, defaultValue);
        }

        public static string GetDockVendorDomainValue(string defaultValue)
        {
            return GetValue(SmartDockVendorDomainKey, defaultValue);
        }

        public static string GetPanelNameBySmartDock()
        {
            // Returns a fixed default panel name when the vendor panel key has not been set.
            return GetValue(SmartDockVendorPanelNameDomainKey, "TOOLS 4 BIM");
        }


    }
}
