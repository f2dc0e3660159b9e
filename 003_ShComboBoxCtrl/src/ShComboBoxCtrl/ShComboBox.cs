using System.ComponentModel;
using System.Windows.Forms;

namespace GalleNia.ShComboBoxControl
{
	[LicenseProvider(typeof(SSLicenseProvider))]
	public class ShComboBox : Control
	{
		private License license = null;

		public ShComboBox() : this(LicenseManager.Validate(typeof(ShComboBox), null))
		{
		}
		internal ShComboBox(License license)
		{
			this.license = license;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && license != null)
			{
				license.Dispose();
				license = null;
			}
			base.Dispose(disposing);
		}
	}
}
