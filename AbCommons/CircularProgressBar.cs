/*
 * Starts as an indeterminate ProgressBar, so it shows activity without a measured value.
 */
using System.Windows.Controls;

namespace CCFinder
{
    /// <summary>An indeterminate progress indicator.</summary>
    public class CircularProgressBar : ProgressBar
    {
        public CircularProgressBar()
        {
            IsIndeterminate = true;
        }
    }
}
