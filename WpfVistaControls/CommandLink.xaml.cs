/*
 * Shows a title and an info text, and keeps one of three stacked images visible: normal, hover or
 * disabled. The mouse and enabled-state handlers ignore their arguments. They decide from
 * IsEnabled alone and hide the other two images each time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfVistaControls
{
    /// <summary>
    /// Interaction logic for CommandLink.xaml
    /// </summary>
    public partial class CommandLink : UserControl
    {
        public CommandLink()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes m_info.Text directly, so the value is held only in that element.
        /// </summary>
        public string Info
        {
            get { return m_info.Text; }
            set { m_info.Text = value; }
        }

        public string Title
        {
            get { return m_text.Text; }
            set { m_text.Text = value; }
        }

        /// <summary>
        /// A disabled control changes nothing here, so it keeps showing the disabled image.
        /// </summary>
        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.IsEnabled)
            {
                imageDisabled.Visibility = Visibility.Hidden;
                imageNormal.Visibility = Visibility.Hidden;
                imageHover.Visibility = Visibility.Visible;	
            }
        }

        /// <summary>
        /// Checks IsEnabled again rather than assuming the normal state, so a control that was
        /// disabled while hovered shows the disabled image on leave.
        /// </summary>
        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.IsEnabled)
            {
                imageDisabled.Visibility = Visibility.Hidden;
                imageNormal.Visibility = Visibility.Visible;
                imageHover.Visibility = Visibility.Hidden;
            }
            else
            {
                imageDisabled.Visibility = Visibility.Visible;
                imageNormal.Visibility = Visibility.Hidden;
                imageHover.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Makes the same choice as on mouse leave. If the control is enabled again while the
        /// pointer is over it, the normal image shows until the next mouse enter.
        /// </summary>
        private void UserControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsEnabled)
            {
                imageDisabled.Visibility = Visibility.Hidden;
                imageNormal.Visibility = Visibility.Visible;
                imageHover.Visibility = Visibility.Hidden;
            }
            else
            {
                imageDisabled.Visibility = Visibility.Visible;
                imageNormal.Visibility = Visibility.Hidden;
                imageHover.Visibility = Visibility.Hidden;
            }
        }
    }
}
