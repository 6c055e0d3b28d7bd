/*
 * Saves the four ApplicationData keys, then sets a new product name, the _HACK tool folder and a
 * null static folder. Dispose writes all four saved values back and deletes the product folder
 * under the roaming application data folder. It must be disposed, usually with using, or later
 * tests see this test's keys.
 */
using System;
using System.IO;
using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Tests.Helpers;

/// <summary>Points ApplicationData at a fresh product folder (and a tool folder through the _HACK value) for one test, then removes it.</summary>
public sealed class SettingsScope : IDisposable
{
    private static readonly string[] Keys =
    {
        "ApplicationData_ProductF29", "ApplicationData_SubProductF29", "ApplicationData_SubProductF29_HACK", "ApplicationData_SubProductF29StaticFolder",
    };
    private readonly string[] _saved = new string[Keys.Length];

    public SettingsScope(string toolFolder)
    {
        // The values are read before any change so that Dispose can restore the values from before
        // the test.
        for (var i = 0; i < Keys.Length; i++) _saved[i] = ConfigAppDomain.GetValue(Keys[i], null);
        Product = "VelnoRexTests-" + Guid.NewGuid().ToString("N");
        ConfigAppDomain.SetValue("ApplicationData_ProductF29", Product);
        AppDomain.CurrentDomain.SetData("ApplicationData_SubProductF29_HACK", toolFolder);
        AppDomain.CurrentDomain.SetData("ApplicationData_SubProductF29StaticFolder", null);
    }

    public string Product { get; }

    public void Dispose()
    {
        // All four keys are restored, including ApplicationData_SubProductF29, which the
        // constructor leaves unchanged.
        for (var i = 0; i < Keys.Length; i++) AppDomain.CurrentDomain.SetData(Keys[i], _saved[i]);
        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Product);
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
    }
}
