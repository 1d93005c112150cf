/*
 * Checks CCLWrapper and CCL's error and info types. Opening the maintenance page is expected to
 * start the program named in BROWSER with the address in CCL_MAINTENANCE_URL, and an unset
 * CCL_TANDC_URL gives a CCL-side URLUNKNOWN error. Disposed objects throw ObjectDisposedException,
 * and disposing a setting list disposes its formats and empties the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CCLForCWDC8;
using Xunit;

public class CCLTests
{
    [Fact]
    public void OpenMaintenancePage_StartsTheBrowserWithItsAddress()
    {
        // "touch <address>" stands for the browser: the file appears once it was started.
        string page = Path.Combine(Path.GetTempPath(), "maintenance-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("BROWSER", "touch");
        Environment.SetEnvironmentVariable("CCL_MAINTENANCE_URL", page);
        using (CCLWrapper wrapper = new CCLWrapper())
        using (CCLError error = wrapper.OpenMaintenancePage())
        {
            Assert.False(error.IsError);
        }
        // The file may appear only after the call has returned, so the test polls up to 50 times
        // at 100 ms, about five seconds, before failing.
        for (int i = 0; i < 50 && !File.Exists(page); i++)
        {
            Thread.Sleep(100);
        }
        Assert.True(File.Exists(page));
        File.Delete(page);
    }

    [Fact]
    public void OpenTandcPage_WithoutAddressIsUrlUnknown()
    {
        // A null value removes the variable from the process environment, so an address set by
        // another test cannot leak in.
        Environment.SetEnvironmentVariable("CCL_TANDC_URL", null);
        using (CCLWrapper wrapper = new CCLWrapper())
        using (CCLError error = wrapper.OpenTandcPage())
        {
            Assert.Equal(CCLErrorComponentID.CCL, error.ComponentID);
            Assert.Equal(CCLErrorID.URLUNKNOWN, error.ErrorID);
        }
    }

    [Fact]
    public void OpenPages_AfterDisposeThrow()
    {
        CCLWrapper wrapper = new CCLWrapper();
        wrapper.Dispose();
        Assert.Throws<ObjectDisposedException>(() => wrapper.OpenMaintenancePage());
        Assert.Throws<ObjectDisposedException>(() => wrapper.OpenTandcPage());
    }

    [Fact]
    public void IsError_OnlyNoneWithSuccessOrFlagTrueIsNoError()
    {
        CCLError error = new CCLError();
        Assert.False(error.IsError);
        error.SetError(CCLErrorComponentID.NONE, CCLErrorID.FLAG_TRUE);
        Assert.False(error.IsError);
        // A CCL component is an error even with SUCCESS, and NONE is an error with FLAG_FALSE,
        // while NONE with FLAG_TRUE is not.
        error.SetError(CCLErrorComponentID.CCL, CCLErrorID.SUCCESS);
        Assert.True(error.IsError);
        error.SetError(CCLErrorComponentID.NONE, CCLErrorID.FLAG_FALSE);
        Assert.True(error.IsError);
        error.SetNoError();
        Assert.False(error.IsError);
        error.Dispose();
        Assert.Throws<ObjectDisposedException>(() => error.IsError);
    }

    [Fact]
    public void SettingListInfo_DisposeDisposesItsFormatsAndEmptiesTheList()
    {
        CCLSNSFormatInfo format = new CCLSNSFormatInfo();
        // The null entry checks that Dispose passes over null items in the list.
        List<CCLSNSFormatInfo> formats = new List<CCLSNSFormatInfo> { format, null };
        CCLSNSSettingListInfo info = new CCLSNSSettingListInfo();
        info.SNSFormatInfoList = formats;

        info.Dispose();

        Assert.Empty(formats);
        Assert.Throws<ObjectDisposedException>(() => format.FileFormat);
        Assert.Throws<ObjectDisposedException>(() => info.SNSFormatInfoList);
    }
}
