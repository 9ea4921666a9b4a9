using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Survey.Core;

namespace Survey
{
    /// <summary>
    /// User control that represents the logic of a question, section or answer
    /// MVVM Pattern
    /// </summary>
    public partial class LogicFlowControl : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LogicFlowControl()
        {
            InitializeComponent();
            // ListBox.SelectedItems is read-only and cannot be bound, so saved selections are
            // pushed in by hand whenever the DataContext is set or replaced.
            this.DataContextChanged += DataContextChangedHandler;
        }

        /// <summary>
        /// handler when the data of the logic flow control changes
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.Windows.DependencyPropertyChangedEventArgs</param>
        private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null DataContext, or one of another type, leaves both list boxes untouched.
            ConditionsViewModel conditionsViewModel = this.DataContext as ConditionsViewModel;

            if (conditionsViewModel != null)
            {
                //binding selected answers (and)
                if (conditionsViewModel.SelectedAndAnswers != null)
                {
                    foreach (AnswerViewModel currentListItem in conditionsViewModel.SelectedAndAnswers)
                    {
                        // Each Add can raise SelectionChanged, which swaps in a new
                        // SelectedAndAnswers; the loop keeps walking the collection it started
                        // with.
                        AndAnswersListBox.SelectedItems.Add(currentListItem);
                    }
                }

                //binding selected answers (or)
                if (conditionsViewModel.SelectedOrAnswers != null)
                {
                    foreach (AnswerViewModel currentListItem in conditionsViewModel.SelectedOrAnswers)
                    {
                        OrAnswersListBox.SelectedItems.Add(currentListItem);
                    }
                }
            }
        }

        /// <summary>
        /// handler when the user selects from on of the answers lists
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">System.Windows.Controls.SelectionChangedEventArgs</param>
        private void AnswersListBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Both list boxes share this handler; the sender decides which view model list gets
            // replaced.
            ListBox listBox = sender as ListBox;
            ConditionsViewModel conditionModel = this.DataContext as ConditionsViewModel;
            
            if (conditionModel != null)
            {
                // Copies the whole current selection, so the view model gets a fresh collection
                // rather than the box's live SelectedItems.
                var selectedItemsList = listBox.SelectedItems.Cast<AnswerViewModel>().ToList();

                // Matches the x:Name given in XAML; renaming either list box means its selection
                // no longer reaches the view model.
                if (listBox.Name == "AndAnswersListBox")
                {
                    conditionModel.SelectedAndAnswers = new ObservableCollection<AnswerViewModel>(selectedItemsList);
                }
                else if (listBox.Name == "OrAnswersListBox")
                {
                    conditionModel.SelectedOrAnswers = new ObservableCollection<AnswerViewModel>(selectedItemsList);
                }
            }
        }
    }
}
