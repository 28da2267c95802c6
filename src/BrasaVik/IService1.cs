/*
 * Declares the WCF REST contract: four POST operations that take and return JSON. Three of them
 * return a raw Message and one returns a typed QQRESPONSE.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;

namespace BrasaVik
{
    [ServiceContract]
    public interface IService1
    {
        [OperationContract]
        [WebInvoke(UriTemplate = "/CrossSaleGHI", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method =
"POST")]
        Message MultiGHI(MultiGHIReq Req1);  
        [OperationContract]
        [WebInvoke(UriTemplate = "/CombiGroup", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method =
"POST")]
        Message CombiGroupTELVIMEX(MultiGHIReq1 Req1);

        /// <summary>
        /// Returns a typed object, so WCF serializes this reply itself.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GroupQQ", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method =
"POST")]
        QQRESPONSE GroupQQ(GroupQuickQuote Req1);

        /// <summary>
        /// The route /CombiGroupTELVIMEX1 is bound to CombiGroup, while /CombiGroup is bound to
        /// CombiGroupTELVIMEX.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/CombiGroupTELVIMEX1", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method =
"POST")]
        Message CombiGroup(MultiGHIReq1 Req1);  

    }
}
