/*
 * Has the same five parts as MultiGHIReq, except that ReceiptCreation is a list, so one request
 * can carry several receipts.
 */
using System.Collections.Generic;

namespace BrasaVik
{
    public class MultiGHIReq1
    {
        public ClientCreation ClientCreation { get; set; }
        public PolicyCreationRequest PolicyCreationRequest { get; set; }
        public MemObj MemObj { get; set; }
        public List<ReceiptCreation> ReceiptCreation { get; set; }
        public CombiCreation CombiCreation { get; set; }
    }
}
