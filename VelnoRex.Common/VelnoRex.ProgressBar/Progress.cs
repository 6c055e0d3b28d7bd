namespace VelnoRex.ProgressBar
{
    /// <summary>
    /// The shared progress display's state.
    /// </summary>
    public static class Progress
    {
        private static bool _cancelButtonVisible = true;

        public static void HideCancelButton()
        {
            _cancelButtonVisible = false;
        }
    }
}
