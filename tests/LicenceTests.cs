using System.ComponentModel;
using GalleNia.FileViewControl;
using GalleNia.FolderViewControl;
using GalleNia.ShComboBoxControl;
using Xunit;

// G1: without the vendor's key the public constructors refuse.
public class LicenceTests
{
	[Fact]
	public void PublicConstructorsRefuseWithoutTheVendorsKey()
	{
		Assert.Throws<LicenseException>(() => new FileView());
		Assert.Throws<LicenseException>(() => new FolderView());
		Assert.Throws<LicenseException>(() => new ShComboBox());
	}
}
