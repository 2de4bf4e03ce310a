/*
 * Runs the online assessment end to end against a local ApplianceServer: log in, start the
 * migratable VC domain check, read its task, fetch the domains result from the task's resource,
 * and map it with Mapper into a single enclosure. The appliance is given fixed appliance, OA and
 * VCM credentials and a JSON report from the Data folder. xUnit builds a new instance for each
 * test, so each test gets its own server on a free loopback port, and Dispose shuts it down. The
 * second test checks how bad appliance and OA credentials are refused.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Appliance;
using OVRAT_Project.Model;
using OVRAT_Project.ServiceMapper;
using Xunit;

namespace OVRAT_Project.Tests
{
    /// <summary>The online assessment as MainVM.OnIPLogin joins it, against the appliance stand-in.</summary>
    public class OnlineAssessmentTests : IDisposable
    {
        private readonly ApplianceServer appliance;
        private readonly string address;

        public OnlineAssessmentTests()
        {
            // Port 0 lets the operating system choose a free port; the listener is stopped at once
            // so the appliance can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            appliance = new ApplianceServer(new ApplianceSettings
            {
                UserName = "admin", Password = "secret",
                OAUserName = "oa", OAPassword = "oapass",
                VCMUserName = "vcm", VCMPassword = "vcmpass",
                ReportPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "appliance-report.json")
            });
            appliance.Start(address + "/");
        }

        public void Dispose()
        {
            // Stopping the server here frees the port before the next test instance picks a new
            // one.
            appliance.Dispose();
        }

        [Fact]
        public void AssessmentMapsTheAppliancesReport()
        {
            var wrapper = new ServiceWrapper.ServiceWrapper();
            // .Result blocks on each async call, because the test methods are synchronous.
            var session = wrapper.Login(address, "admin", "secret").Result;
            Assert.False(string.IsNullOrEmpty(session.sessionID));

            var check = wrapper.CheckMigratable_VC_Domains(session.sessionID, "127.0.0.9", "oa", "oapass", "vcm", "vcmpass").Result;
            // A value of 100 means the check is already complete, so its task can be read at once
            // without polling.
            Assert.Equal(100, check.computedPercentComplete);
            var task = wrapper.GetTasks(session.sessionID, check.uri).Result;
            Assert.Empty(task.taskErrors);
            // The task's associated resource URI is what leads to the domains result.
            var domains = wrapper.GetMigratableVCDomains(session.sessionID, task.associatedResource.resourceUri).Result;
            Assert.Equal("127.0.0.9", domains.enclosureIp);

            var enc = new Mapper(domains).enclosures.Single();

            Assert.Equal("EncA", enc.EnclosureName);
            // Each issue is flattened to Type|Status|Description and compared in the order Mapper
            // produces the issues.
            Assert.Equal(new[]
            {
                "GlobalSettings|Critical|OA firmware is below the minimum",
                "Networks|Warning|Uplink set uses an unsupported port",
                "Profiles|Warning|Profile spare is not assigned",
                "ServersAndIOModules|Warning|Server in bay 1 is not supported",
            }, enc.Issues.Select(i => i.Type + "|" + i.Status + "|" + i.Description));
            // IssuesDetails must hold the same descriptions in the same order as Issues.
            Assert.Equal(enc.Issues.Select(i => i.Description), enc.IssuesDetails.Select(i => i.Description));
        }

        [Fact]
        public void WrongCredentialsAreRefused()
        {
            var wrapper = new ServiceWrapper.ServiceWrapper();
            // A wrong appliance password makes Login return null rather than throw.
            Assert.Null(wrapper.Login(address, "admin", "wrong").Result);

            var session = wrapper.Login(address, "admin", "secret").Result;
            // A bad OA password does not fail the check call itself; the error shows up only in
            // the task's errors, and the task has no associated resource.
            var check = wrapper.CheckMigratable_VC_Domains(session.sessionID, "127.0.0.9", "oa", "bad", "vcm", "vcmpass").Result;
            var task = wrapper.GetTasks(session.sessionID, check.uri).Result;
            Assert.Equal("The OA user name or password is not valid.", task.taskErrors[0].message);
            Assert.Null(task.associatedResource);
        }
    }
}
