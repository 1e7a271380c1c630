/*
 * Shows an about dialog whose content comes from one model instance created with the window.
 * BindData copies a caller's name, details and component list into that instance, so each property
 * raises PropertyChanged and listeners on AboutBoxProperties see the new values. The OK button
 * ends the dialog with a true result. The Copy button puts the model's plain-text form on the
 * clipboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Documents;

namespace Seldelio.Common
{
    /// <summary>
    /// Interaction logic for CommonAboutBox.xaml
    /// </summary>
    public partial class CommonAboutBox : Window
    {
        public CommonAboutBoxModel AboutBoxProperties
        {
            get { return aboutBoxProperties; }
        }

        /// <summary>
        /// Created once and never replaced: BindData copies into it rather than swapping it, so a
        /// reference taken from AboutBoxProperties keeps showing current data.
        /// </summary>
        CommonAboutBoxModel aboutBoxProperties = new CommonAboutBoxModel();

        public CommonAboutBox()
        {
            InitializeComponent();
        }

        public void BindData(CommonAboutBoxModel properties)
        {
            aboutBoxProperties.ApplicationDetails = properties.ApplicationDetails;
            aboutBoxProperties.ApplicationName = properties.ApplicationName;
            // Only the list reference is copied, so later edits to the caller's list show here but
            // raise no notification.
            aboutBoxProperties.Components = properties.Components;
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window that was opened with ShowDialog and hands true
            // back to the caller.
            this.DialogResult = true;
        }

        private void ButtonCopy_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(aboutBoxProperties.ToString());
        }
    }

    public class CommonAboutBoxModel : INotifyPropertyChanged
    {
        private string applicationName = "Hello";
        private string applicationDetails = string.Empty;
        private List<stringPair> components = new List<stringPair>();

        public string ApplicationName
        {
            get { return applicationName; }
            set
            {
                applicationName = value;
                NotifyPropertyChanged("ApplicationName");
            }
        }

        public string ApplicationDetails
        {
            get { return applicationDetails; }
            set
            {
                applicationDetails = value;
                NotifyPropertyChanged("ApplicationDetails");
            }
        }

        public List<stringPair> Components
        {
            get { return components; }
            set
            {
                components = value;
                NotifyPropertyChanged("Components");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            // No handler attached means no event to raise, so the null check avoids calling an
            // empty delegate.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Gives one line each for the name and details, then a message line and a detail line per
        /// component, so one component yields four lines.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(applicationName);
            sb.AppendLine(applicationDetails);
            foreach (var item in components)
            {
                sb.AppendLine(item.Message);
                sb.AppendLine(item.Detail);
            }

            return sb.ToString();
        }
    }
}
