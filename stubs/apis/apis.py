#!/usr/bin/env python3
"""Stand-in for the insurer's issuance API (TELVIMEX_GHI) and quick-quote API (doGroupQuickQuote).

One HTTP server on the same paths as the insurer's servers. It works from what it is sent:
TELVIMEX_GHI issues a certificate and a receipt for the request's policy and amount;
doGroupQuickQuote prices each member from sum insured and age.

    python3 stubs/apis/apis.py [--port 8090]
"""
import argparse
import datetime
import itertools
import json
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

ISSUANCE_PATH = "/group-nb/TELVIMEX_GHI"
QUICK_QUOTE_PATH = "/BaNCSServicesHL/api/UnderwritingGroupServices/HealthMember/13.0/doGroupQuickQuote"
GST_RATE = 0.18
RATES_PER_THOUSAND = [(35, 2.0), (45, 3.5), (55, 5.0), (65, 8.0), (200, 12.0)]
numbers = itertools.count(1)


def issue(req):
    policy = req.get("PolicyCreationRequest") or {}
    receipt = req.get("ReceiptCreation") or {}
    members = (req.get("MemObj") or {}).get("Member") or []
    problem = None
    if not policy.get("MasterPolicyNumber"):
        problem = "MasterPolicyNumber is Mandatory"
    elif not policy.get("Product_Code"):
        problem = "Product_Code is Mandatory"
    elif not members:
        problem = "Member is Mandatory"
    else:
        try:
            amount = float(receipt.get("collectionAmount"))
        except (TypeError, ValueError):
            problem = "collectionAmount is not a number"
    if problem:
        empty = dict.fromkeys(["QuotationNumber", "CertificateNumber", "ClientID", "ProductName", "ProductCode", "LineOfBusiness",
                               "startDate", "EndDate", "ProposalNumber", "PolicyStatus", "Tenure", "CrossSaleReferenceNumber"], "")
        return {"errorObj": {"ErrorNumber": "400", "ErrorMessage": problem}, "policyDtls": empty, "premium": None,
                "receiptObj": {"ReceiptNumber": None, "ReceiptAmount": None}}
    number = next(numbers)
    tenure = int(policy.get("Policy_Tanure") or 1)
    start = datetime.date.today()
    end = start.replace(day=1, year=start.year + tenure) + (start - start.replace(day=1)) - datetime.timedelta(days=1)
    net = round(amount / (1 + GST_RATE), 2)
    return {
        "errorObj": {"ErrorNumber": "", "ErrorMessage": ""},
        "policyDtls": {
            "QuotationNumber": policy.get("Quotation_Number") or "Q%08d" % number,
            "CertificateNumber": "%s-%06d" % (policy["MasterPolicyNumber"], number),
            "ClientID": "PT%08d" % number,
            "ProductName": "Group Health %s" % policy["Product_Code"],
            "ProductCode": policy["Product_Code"],
            "LineOfBusiness": "Health",
            "startDate": start.isoformat(),
            "EndDate": end.isoformat(),
            "ProposalNumber": "PR%08d" % number,
            "PolicyStatus": "IF",
            "Tenure": str(tenure),
            "CrossSaleReferenceNumber": policy.get("CrossSaleReferenceNumber"),
        },
        "premium": {"NetPremium": "%.2f" % net, "GST": "%.2f" % (amount - net), "GrossPremium": "%.2f" % amount},
        "receiptObj": {"ReceiptNumber": "R%08d" % number, "ReceiptAmount": receipt["collectionAmount"]},
    }


def quick_quote(req):
    details = {d.get("name"): d.get("value") for d in req.get("basicDetails") or []}
    members = req.get("members") or []
    answer = {"productCode": req.get("productCode"), "productName": "Group Health %s" % req.get("productCode"),
              "policyTenure": details.get("Policy Duration")}
    if not members:
        answer["quotePremiumDetails"] = {"basePremium": "0", "tax": "0", "premiumAfterTax": "0"}
        answer["response"] = {"responseCode": "400", "responseMessage": "No members to quote"}
        return answer
    base = 0.0
    for member in members:
        values = {d.get("name"): d.get("value") for d in member.get("memberDetails") or []}
        age = int(values.get("Age"))
        rate = next(r for top, r in RATES_PER_THOUSAND if age <= top)
        base += float(values.get("Applicable Suminsured")) * rate / 1000
    tax = round(base * GST_RATE, 2)
    answer["quotePremiumDetails"] = {"basePremium": "%.2f" % base, "tax": "%.2f" % tax, "premiumAfterTax": "%.2f" % (base + tax)}
    answer["response"] = {"responseCode": "200", "responseMessage": "Success"}
    return answer


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        handlers = {ISSUANCE_PATH: issue, QUICK_QUOTE_PATH: quick_quote}
        if self.path not in handlers:
            return self.reply(404, {"message": "no such path"})
        try:
            request = json.loads(self.rfile.read(int(self.headers.get("Content-Length", 0))))
            self.reply(200, handlers[self.path](request))
        except (ValueError, TypeError, AttributeError) as e:
            self.reply(400, {"message": "bad request: %s" % e})

    def reply(self, status, body):
        data = json.dumps(body).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8090)
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("API stand-in on 127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
