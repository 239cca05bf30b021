/*
 * A date picker that, once loaded, replaces its Style with the DatePickerStyle entry from its own
 * resources, which InitializeComponent has loaded by then.
 */
namespace FenviRa {
    using System.Windows;
    using System.Windows.Controls;

    public partial class AlsavoSLDatePicker : DatePicker {
        public AlsavoSLDatePicker() {
            InitializeComponent();

            Loaded += new RoutedEventHandler(AlsavoSLDatePicker_Loaded);
        }


        private void AlsavoSLDatePicker_Loaded(object sender, RoutedEventArgs e) {
            this.Style = (System.Windows.Style)this.Resources["DatePickerStyle"];
        }
    }
}
