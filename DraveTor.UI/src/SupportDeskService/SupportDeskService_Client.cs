namespace DraveTor.UI.SupportDeskService {
    using System;
    
    
    /// <remarks>A support desk ticket as the service sends and receives it; it mirrors BusinessObjects.SupportTicket.</remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SupportDeskTicket {
        
        public string ExternalTicketId { get; set; }
        
        public System.Guid InstallationId { get; set; }
        
        public System.DateTime DateCreated { get; set; }
        
        public System.DateTime DateModified { get; set; }
        
        public string Subject { get; set; }
        
        public string Message { get; set; }
        
        public string EmailAddress { get; set; }
        
        public string Name { get; set; }
        
        public string Phone { get; set; }
        
        public string Type { get; set; }
        
        public string ProductId { get; set; }
        
        public EnumTicketStatus Status { get; set; }
        
        public EnumTicketPriority Priority { get; set; }
    }
    
    /// <remarks>The client of supportDeskServiceSoap; its endpoint is named in the application's config.</remarks>
    public partial class supportDeskServiceSoapClient : System.ServiceModel.ClientBase<supportDeskServiceSoap>, supportDeskServiceSoap {
        
        public supportDeskServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public bool IsDiagnosticsUploadScheduled(System.Guid InstallationId) {
            return base.Channel.IsDiagnosticsUploadScheduled(InstallationId);
        }
        
        public string GetScheduledDiagnosticsUploadExternalTicketId(System.Guid InstallationId) {
            return base.Channel.GetScheduledDiagnosticsUploadExternalTicketId(InstallationId);
        }
        
        public bool IsExternalSupportTicketOpen(string ExternalTicketId) {
            return base.Channel.IsExternalSupportTicketOpen(ExternalTicketId);
        }
        
        public SupportDeskTicket CreateTicket(SupportDeskTicket SupportDeskTicket) {
            return base.Channel.CreateTicket(SupportDeskTicket);
        }
        
        public bool UpdateTicket(SupportDeskTicket SupportDeskTicket) {
            return base.Channel.UpdateTicket(SupportDeskTicket);
        }
        
        public bool CloseTicket(string ExternalTicketId) {
            return base.Channel.CloseTicket(ExternalTicketId);
        }
    }
}
