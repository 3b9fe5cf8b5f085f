/*
 * Renames a Revit view to a prefix plus a name. When asked, it retries with numbered variants if
 * the requested name does not take, and logs a localized error when the final name still differs.
 * It returns false on that mismatch or on any exception.
 */
using SelteRio.ElementUtils;
using SelteRio.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;
using SelteRio.Revit.FramingExtensions4D.Resources.ML;
using SelteRio.WorkshopDrawings.Assembly.Log;
using Autodesk.Revit.DB;

namespace SelteRio.Revit.FramingExtensions4D.Classes.WorkShop
{
    public class ViewConfigItem
    {

        public bool SetViewName(View view, string name, string viewNamePrefix = "", bool tryToSetOtherNameIfFailedToSetPassedOne = false, bool addErrorsToLog = true)
        {
            try
            {
                if (view != null && !string.IsNullOrWhiteSpace(viewNamePrefix + name))
                {
                    var newName = name;
                    if (tryToSetOtherNameIfFailedToSetPassedOne)
                    {
                        // Trailing digits are stripped to form a base for numbering, so "Level 12"
                        // gives "Level " and later tries become "Level 1", "Level 2" and so on.
                        var workingNewName = newName;
                        while (workingNewName.Length > 0 && char.IsDigit(workingNewName[workingNewName.Length - 1]))
                            workingNewName = workingNewName.Substring(0, workingNewName.Length - 1);
                        // At most 50 names are tried, the first being the name as passed. Each
                        // pass reads the name back, because a call that does not throw can still
                        // leave the view unrenamed.
                        for (int c = 1; c <= 50; c++)
                        {
                            try
                            {
                                view.SetViewName(viewNamePrefix + newName);
                                if (view.GetViewName() == viewNamePrefix + newName)
                                    break;
                                if (workingNewName[workingNewName.Length - 1] != ' ')
                                    workingNewName += " ";
                                newName = workingNewName + c;
                            }
                            catch
                            {
                                // After an exception, the next try appends the counter to the
                                // unstripped name, so "Level 12" becomes "Level 121".
                                newName = name + c;
                            }
                        }
                    }
                    else
                        view.SetViewName(viewNamePrefix + name);
                    // The check is against the name last given, so a numbered variant that the view
                    // took counts as set.
                    if (view.GetViewName() != viewNamePrefix + newName)
                    {
                        // The message quotes the originally requested name, not the last numbered
                        // variant.
                        if (addErrorsToLog)
                            AssemblyErrorLoger.Log(ReportItemType.ErrorAssembly, view, string.Format(SmartAssembliesML.GetString(SmartAssemblies.warnSettingAssemblyViewNameFailed), viewNamePrefix + name));
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            // A null view or a blank combined name also returns true.
            return true;
        }
    }
}
