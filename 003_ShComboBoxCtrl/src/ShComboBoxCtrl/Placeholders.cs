namespace GalleNia.ShComboBoxControl
{
public class ShComboBox : System.Windows.Forms.Control { }
}
