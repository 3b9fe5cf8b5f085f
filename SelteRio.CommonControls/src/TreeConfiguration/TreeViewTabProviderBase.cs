using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// One tab of a configuration tree window: its tag, its captions, the settings object it shows
    /// (Data) and its preview pictures, 2D (inner) and 3D (outer). A picture change is notified, so
    /// the view follows the tab when its pictures are swapped.
    /// </summary>
    public class TreeViewTabProviderBase : BindableBase
    {
        private string _tabInnerImage;
        private string _tabOutterImage;

        public string TAG { get; set; }

        public string DisplayName { get; set; }

        public string GroupBoxDisplayName { get; set; }

        public object Data { get; set; }

        public string TabInnerImage
        {
            get { return _tabInnerImage; }
            set { SetProperty(ref _tabInnerImage, value); }
        }

        public string TabOutterImage
        {
            get { return _tabOutterImage; }
            set { SetProperty(ref _tabOutterImage, value); }
        }

        public bool TabOutterImageVisible { get; set; } = true;
    }
}
