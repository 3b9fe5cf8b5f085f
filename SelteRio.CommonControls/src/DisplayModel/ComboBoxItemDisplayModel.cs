namespace SelteRio.CommonControls.UI.DisplayModel
{
    /// <summary>
    /// One item of a combo box: a key, the caption shown and the value it stands for.
    /// </summary>
    public class ComboBoxItemDisplayModel<T>
    {
        public ComboBoxItemDisplayModel(string key, string caption, T value)
        {
            Key = key;
            Caption = caption;
            Value = value;
        }

        public string Key { get; }
        public string Caption { get; }
        public T Value { get; }
    }
}
