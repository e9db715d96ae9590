// Stand-in for the vendor's support desk web service (not the real one): the SOAP 1.2 operations of
// supportDeskServiceSoap (DraveTor.UI/src/SupportDeskService), answered from the tickets it keeps in
// STATE/tickets.xml. A ticket is stored as sent, with ExternalTicketId and Status set by the desk. Support staff
// ask for a diagnostics upload by adding DiagnosticsRequested="true" to a stored ticket; the next UpdateTicket
// of that ticket clears it.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace WebServices
{
    internal static class SupportDesk
    {
        private static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        private static readonly XNamespace Tns = "http://tempuri.org/";
        private static readonly object _lock = new object();

        public static Response Answer(byte[] body, string ticketFile)
        {
            XElement call = XDocument.Load(new MemoryStream(body)).Root.Element(Soap + "Body").Elements().First();
            lock (_lock)
            {
                XDocument tickets = File.Exists(ticketFile) ? XDocument.Load(ticketFile) : new XDocument(new XElement("Tickets"));
                object result;
                switch (call.Name.LocalName)
                {
                    case "CreateTicket":
                        var ticket = new XElement(Tns + "SupportDeskTicket", call.Element(Tns + "SupportDeskTicket").Nodes());
                        Set(ticket, "ExternalTicketId", "T" + (tickets.Root.Elements().Count() + 1).ToString("000000"));
                        Set(ticket, "Status", "New");
                        tickets.Root.Add(ticket);
                        result = ticket.Elements();
                        break;
                    case "UpdateTicket":
                        XElement sent = call.Element(Tns + "SupportDeskTicket");
                        XElement stored = Find(tickets, (string)sent.Element(Tns + "ExternalTicketId"));
                        stored?.ReplaceAll(sent.Nodes());
                        result = stored != null;
                        break;
                    case "CloseTicket":
                        stored = Find(tickets, (string)call.Element(Tns + "ExternalTicketId"));
                        if (stored != null)
                        {
                            Set(stored, "Status", "Closed");
                        }
                        result = stored != null;
                        break;
                    case "IsExternalSupportTicketOpen":
                        string status = (string)Find(tickets, (string)call.Element(Tns + "ExternalTicketId"))?.Element(Tns + "Status");
                        result = status == "New" || status == "Pending";
                        break;
                    case "IsDiagnosticsUploadScheduled":
                        result = Scheduled(tickets, (string)call.Element(Tns + "InstallationId")) != null;
                        break;
                    case "GetScheduledDiagnosticsUploadExternalTicketId":
                        result = (string)Scheduled(tickets, (string)call.Element(Tns + "InstallationId"))?.Element(Tns + "ExternalTicketId");
                        break;
                    default:
                        return Envelope(500, new XElement(Soap + "Fault",
                            new XElement(Soap + "Code", new XElement(Soap + "Value", "soap:Sender")),
                            new XElement(Soap + "Reason", new XElement(Soap + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), "Unknown operation " + call.Name.LocalName))));
                }
                tickets.Save(ticketFile);
                string name = call.Name.LocalName;
                return Envelope(200, new XElement(Tns + name + "Response", result == null ? null : new XElement(Tns + name + "Result", result is bool ? ((bool)result ? "true" : "false") : result)));
            }
        }

        private static XElement Find(XDocument tickets, string externalTicketId)
        {
            return tickets.Root.Elements().FirstOrDefault(t => (string)t.Element(Tns + "ExternalTicketId") == externalTicketId);
        }

        private static XElement Scheduled(XDocument tickets, string installationId)
        {
            return tickets.Root.Elements().FirstOrDefault(t => (bool?)t.Attribute("DiagnosticsRequested") == true
                && Guid.TryParse((string)t.Element(Tns + "InstallationId"), out Guid id) && id == Guid.Parse(installationId));
        }

        private static void Set(XElement ticket, string name, string value)
        {
            XElement field = ticket.Element(Tns + name);
            if (field == null)
            {
                ticket.Add(new XElement(Tns + name, value));
            }
            else
            {
                field.Value = value;
            }
        }

        private static Response Envelope(int status, XElement content)
        {
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", content));
            return new Response(status, "application/soap+xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting)));
        }
    }
}
