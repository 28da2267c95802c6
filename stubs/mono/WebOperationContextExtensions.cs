// Stand-in for WebOperationContext.CreateTextResponse, which Mono's System.ServiceModel.Web lacks.
// On .NET Framework (IIS) the real instance method is chosen by the compiler and this one is never called.
// Mono's WebMessageEncoder writes the message property below verbatim as the HTTP body.
using System.Net;
using System.ServiceModel.Channels;
using System.Text;

namespace System.ServiceModel.Web
{
    public static class WebOperationContextExtensions
    {
        const string BodyPropertyName = "618BC2B0-38AA-21A3-DB4A-404FC87B9B11";

        public static Message CreateTextResponse(this WebOperationContext context, string text, string contentType, Encoding encoding)
        {
            Message message = Message.CreateMessage(MessageVersion.None, null);
            message.Properties[BodyPropertyName] = text;
            HttpResponseMessageProperty httpResponse = new HttpResponseMessageProperty();
            httpResponse.Headers[HttpResponseHeader.ContentType] = contentType;
            message.Properties[HttpResponseMessageProperty.Name] = httpResponse;
            return message;
        }
    }
}
