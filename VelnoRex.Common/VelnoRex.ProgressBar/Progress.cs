namespace VelnoRex.ProgressBar
{
    public static class Progress
    {
        /// <summary>
        /// Whether progress windows offer a cancel button.
        /// </summary>
        public static bool CancelButtonVisible { get; private set; } = true;

        public static void HideCancelButton()
        {
            CancelButtonVisible = false;
        }
    }
}
