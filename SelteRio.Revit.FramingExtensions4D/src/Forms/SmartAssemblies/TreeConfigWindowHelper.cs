/*
 * Loads XAML resource dictionaries from this assembly by pack URI and merges them into a
 * tree-configuration window, so its templates for combo boxes, headers, tabs, joins, hip/valley
 * roofs, dimensioning, marking and numbering can be resolved. SetTemplateDictionaries adds the
 * general set; SetTrussNumberingTemplateDictionaries adds only the truss member mark tab
 * templates. In WPF, a later merged dictionary takes precedence for duplicate keys, so the order
 * of the Add calls, and which method runs last, decides which template wins.
 */
using SelteRio.CommonControls.UI.TreeConfiguration;
using System.Windows;

namespace SelteRio.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    public static class TreeConfigWindowHelper
    {
        /// <summary>
        /// Each dictionary loads its XAML as soon as Source is assigned, so a wrong path fails here
        /// rather than at first template lookup.
        /// </summary>
        public static void SetTemplateDictionaries(TreeConfigMainWindow window)
        {
            //ComboBox
            ResourceDictionary comboBox = new()
            {
                Source = new System.Uri("pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\ComboBox.xaml", System.UriKind.RelativeOrAbsolute)
            };

            //HeaderTeplates
            ResourceDictionary headerTemplates = new()
            {
                Source = new System.Uri("pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\HeaderTemplates.xaml", System.UriKind.RelativeOrAbsolute)
            };

            // Unlike the dictionaries above, these two come from the SmartAssemblies folder beside
            // this helper.
            ResourceDictionary templatesDic = new()
            {
                Source = new System.Uri("pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\Templates.xaml", System.UriKind.RelativeOrAbsolute)
            };

            ResourceDictionary configTemplatesDic = new()
            {
                Source = new System.Uri("pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\ConfigTemplates.xaml", System.UriKind.RelativeOrAbsolute)
            };

            ResourceDictionary tabTemplates = new()
            {
                Source = new System.Uri("pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\View\\TabTemplates.xaml", System.UriKind.RelativeOrAbsolute)
            };

            ResourceDictionary customJoinVmTabTemplates = new()
            {
                Source = new System.Uri("pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Classes\\Joins\\CustomFramingJoins\\ViewModel\\CustomJoinVmTabTemplates.xaml", System.UriKind.RelativeOrAbsolute)
            };

            ResourceDictionary hipValleyConfigVmTabTemplates = new()
            {
                Source = new System.Uri("pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Classes\\Roof\\HipValley\\HipValleyConfigVmTabTemplates.xaml", System.UriKind.RelativeOrAbsolute)
            };

            ResourceDictionary framingDimensioningTabTemplates = new()
            {
                Source = new System.Uri("pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Forms\\FramingDimensioning\\UI\\Resources\\TemplateResources\\TabTemplates.xaml", System.UriKind.RelativeOrAbsolute)
            };

            ResourceDictionary markingTemplates = new()
            {
                Source = new System.Uri("pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Classes\\CNC\\MarkingConfig\\Templates.xaml", System.UriKind.RelativeOrAbsolute)
            };

            ResourceDictionary numberingSetupTabTemplates = new()
            {
                Source = new System.Uri("pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\Classes\\Mark\\NumberingSetup\\View\\NumberingSetupTabTemplates.xaml", System.UriKind.RelativeOrAbsolute)
            };

            // Later dictionaries override earlier ones on a key clash, so the numbering setup
            // templates, added last, win over everything above.
            window.Resources.MergedDictionaries.Add(comboBox);
            window.Resources.MergedDictionaries.Add(headerTemplates);
            window.Resources.MergedDictionaries.Add(templatesDic);
            window.Resources.MergedDictionaries.Add(configTemplatesDic);
            window.Resources.MergedDictionaries.Add(tabTemplates);
            window.Resources.MergedDictionaries.Add(customJoinVmTabTemplates);
            window.Resources.MergedDictionaries.Add(hipValleyConfigVmTabTemplates);
            window.Resources.MergedDictionaries.Add(framingDimensioningTabTemplates);
            window.Resources.MergedDictionaries.Add(markingTemplates);
            // Nothing checks what is already merged, so calling this method twice on one window
            // adds every dictionary a second time.
            window.Resources.MergedDictionaries.Add(numberingSetupTabTemplates);
        }

        /// <summary>
        /// Meant to be called on its own or after SetTemplateDictionaries; run afterwards, its
        /// templates take precedence over the general set for equal keys.
        /// </summary>
        public static void SetTrussNumberingTemplateDictionaries(TreeConfigMainWindow window)
        {
            ResourceDictionary trussNumberingSetupTabTemplates = new()
            {
                Source = new System.Uri("pack://application:,,,/SelteRio.Revit.FramingExtensions4D;component\\TrussRT\\TrussMemberMark\\View\\TrussMemberMarkTabTemplates.xaml", System.UriKind.RelativeOrAbsolute)
            };

            // Appended to whatever the window already merged, without replacing it.
            window.Resources.MergedDictionaries.Add(trussNumberingSetupTabTemplates);
        }
    }
}
