using System;
using System.Windows;
using System.Windows.Controls;
using Survey.Core;

namespace Survey
{
    /// <summary>
    /// User control that represents the view of a respondent's answers
    /// MVVM Pattern
    /// </summary>
    public partial class RespondentAnswersControl : UserControl
    {
        public RespondentAnswersControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// handler when user clicks the save button
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Opens in the user's Documents folder; only the file name reaches SaveReport, not the
            // chosen filter index.
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog()
            {
                Filter = "CSV file (*.csv)|*.csv|Text file (*.txt)|*.txt",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
            };

            // ShowDialog returns bool?, so a cancelled or closed dialog (false or null) saves
            // nothing.
            if (saveFileDialog.ShowDialog() == true)
            {
                RespondentAnswersListViewModel respondentAnswerViewModel = (this.DataContext as RespondentAnswersListViewModel);

                // With any other DataContext, the chosen file is never written.
                if(respondentAnswerViewModel != null)
                {
                    respondentAnswerViewModel.ActiveRespondent.SaveReport(saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// handler when user clicks the print button
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.Windows.RoutedEventArgs</param>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog printDialog = new PrintDialog();

            if (printDialog.ShowDialog() == true)
            {
                // Passes the content inside the scroll viewer, not the viewer itself; content that
                // is not a FrameworkElement arrives as null.
                VisualPrinter.PrintAcrossPages(printDialog, scrollViewer.Content as FrameworkElement);
            }
        }
    }
}
