/*
 * Bundles client, policy, member, receipt and combi parts into one request, with exactly one
 * ReceiptCreation.
 */
namespace BrasaVik
{
    public class MultiGHIReq
    {
        public ClientCreation ClientCreation { get; set; }
        public PolicyCreationRequest PolicyCreationRequest { get; set; }
        public MemObj MemObj { get; set; }
        public ReceiptCreation ReceiptCreation { get; set; }
        public CombiCreation CombiCreation { get; set; }
    }
}
