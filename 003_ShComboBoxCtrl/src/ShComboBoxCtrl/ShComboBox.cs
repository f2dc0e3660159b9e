using System.ComponentModel;
using System.Windows.Forms;

namespace GalleNia.ShComboBoxControl
{
	[LicenseProvider(typeof(SSLicenseProvider))]
	public class ShComboBox : Control
	{
		private License license = null;
	}
}
