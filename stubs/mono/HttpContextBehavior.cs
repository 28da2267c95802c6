// Stand-in for what IIS gives a WCF operation: HttpContext.Current (aspNetCompatibilityEnabled).
// Under Mono's ASP.NET hosting it is null inside the operation; this endpoint behavior, registered in
// Web.config, builds one from the request URI for the call and clears it after the reply.
// Where the host sets it (IIS) it does nothing.
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Web;

namespace BrasaVik
{
    public class HttpContextBehavior : BehaviorExtensionElement, IEndpointBehavior, IDispatchMessageInspector
    {
        public override Type BehaviorType
        {
            get { return typeof(HttpContextBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new HttpContextBehavior();
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            if (HttpContext.Current == null)
            {
                Uri uri = request.Headers.To;
                HttpContext.Current = new HttpContext(new HttpRequest("", uri.GetLeftPart(UriPartial.Path), uri.Query.TrimStart('?')), new HttpResponse(TextWriter.Null));
                return HttpContext.Current;
            }
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            if (correlationState != null)
            {
                HttpContext.Current = null;
            }
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
