// Stand-in for the Echovoice.UniversalAnalytics package, an analytics service that no registry
// serves here. It takes the calls that the forms make and sends nothing anywhere.
using System;
using System.Threading.Tasks;

namespace Echovoice.UniversalAnalytics
{
    public class UAClient
    {
        public UAClient(Guid clientId, string userId)
        {
        }
    }

    public class UATracker
    {
        public UATracker(string trackingId)
        {
        }

        public Task TrackPageViewAsync(string hostName, string path, string title, UAClient client)
        {
            return Task.CompletedTask;
        }

        public void TrackEvent(string category, string action, UAClient client)
        {
        }
    }
}
