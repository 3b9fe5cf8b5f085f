/*
 * Holds the chosen kind of export directory and notifies bindings when it changes.
 */
using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.CncUtils.ExportDestination.Model
{
    /// <summary>
    /// The export location chosen in ExportPersistanceSelection.
    /// </summary>
    public class ExportPersistanceLocation : BindableBase
    {
        private CncExportDirectoryLocation _exportDirectoryType;

        public CncExportDirectoryLocation ExportDirectoryType
        {
            get { return _exportDirectoryType; }
            // SetProperty raises the change notification, so a bound selection updates.
            set { SetProperty(ref _exportDirectoryType, value); }
        }
    }
}
