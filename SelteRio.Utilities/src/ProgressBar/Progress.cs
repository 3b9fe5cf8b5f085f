namespace SelteRio.ProgressBar
{
    /// <summary>
    /// Process-wide state of the progress window.
    /// </summary>
    public static class Progress
    {
        public static bool IsCancelButtonHidden { get; private set; }

        public static void HideCancelButton()
        {
            IsCancelButtonHidden = true;
        }
    }
}
