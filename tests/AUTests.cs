/*
 * Checks AUError's code mapping and AUWrapper against the LaunchChecker library loaded at run
 * time, which these tests drive through AU_COMPONENTS, a list of name:size pairs. Parallel runs
 * are turned off for the whole assembly because tests here and in other classes set process-wide
 * environment variables and static fields.
 */
using System;
using System.Collections.Generic;
using AUForCWDC8;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AUTests
{
    [Fact]
    public void SetAUError_MapsDefinedCodesAndOthersToUnkown()
    {
        AUError error = new AUError();
        error.SetAUError(1234);
        Assert.Equal(AUErrorComponentID.AU, error.ComponentID);
        Assert.Equal(AUErrorID.Unkown, error.ErrorID);
        Assert.True(error.IsError);

        error.SetAUError(0);
        Assert.Equal(AUErrorComponentID.AU, error.ComponentID);
        Assert.False(error.IsError);

        error.SetError(AUErrorComponentID.AUForCWDC8, AUErrorID.Unkown);
        // SetNoError clears the error but keeps the component given by the previous SetError, here
        // AUForCWDC8.
        error.SetNoError();
        Assert.Equal(AUErrorComponentID.AUForCWDC8, error.ComponentID);
        Assert.False(error.IsError);
    }

    [Fact]
    public void UpdateComponents_ReportsEachComponentAndEndsWithoutError()
    {
        Environment.SetEnvironmentVariable("AU_COMPONENTS", "camera:1000,lens:500");
        List<string> reports = new List<string>();
        using (AUWrapper wrapper = new AUWrapper())
        {
            AUError error = wrapper.UpdateComponents((type, progress, id, num, count, done, total) =>
            {
                reports.Add(type + " " + id + " " + progress + " " + num + "/" + count + " " + done + "/" + total);
                return true;
            });
            Assert.False(error.IsError);
        }
        // 1000 + 500 makes 1500 bytes in all: the finished camera download is component 1 of 2 at
        // 1000/1500, and the last report is the lens install at 2/2, 1500/1500.
        Assert.Contains("Download camera 100 1/2 1000/1500", reports);
        Assert.Equal("Install lens 100 2/2 1500/1500", reports[reports.Count - 1]);
    }

    [Fact]
    public void UpdateComponents_CallbackAnsweringFalseCancels()
    {
        Environment.SetEnvironmentVariable("AU_COMPONENTS", "camera:1000,lens:500");
        int calls = 0;
        using (AUWrapper wrapper = new AUWrapper())
        {
            // ++calls < 0 is false on the very first report, so the update is cancelled there and
            // the callback runs once.
            AUError error = wrapper.UpdateComponents((type, progress, id, num, count, done, total) => ++calls < 0);
            Assert.True(error.IsError);
            Assert.Equal(AUErrorComponentID.AU, error.ComponentID);
        }
        Assert.Equal(1, calls);
    }

    [Fact]
    public void UpdateComponents_AfterDisposeThrows()
    {
        AUWrapper wrapper = new AUWrapper();
        wrapper.Dispose();
        Assert.Throws<ObjectDisposedException>(() => wrapper.UpdateComponents(null));
    }
}
