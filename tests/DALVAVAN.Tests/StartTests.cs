using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Xunit;

// The add-in's commands share one static store (PIC_V.V), so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DALVAVAN.Tests
{
    public class StartTests
    {
        [Fact]
        public void HostLoadsTheAddInFromItsManifestAndItStarts()
        {
            var host = new RevitHost.Host();
            var started = host.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DALVAVAN.addin"));

            Assert.Equal(Tuple.Create("Revit.SDK.Samples.DALVAVAN.CS.ExternalApp", Result.Succeeded), started.Single());
            var app = new UIApplication(host.Application).LoadedApplications.Single();
            Assert.Equal("REVIT.SDK.SAMPLES.DALVAVAN.CS.EXTERNALAPP", app.ToString().ToUpper());
            // The application that ApplicationOptions exposes is the same instance the host lists
            // as loaded.
            Assert.Same(app, ApplicationOptions.Application);
        }
    }
}
