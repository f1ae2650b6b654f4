namespace MELNELIN.eSales.ZensaTra.QuoteHeaders
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public enum filterAttributeListDT
    {
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.businessPartner")]
        ESAOpenQuotesHeaderbusinessPartner,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.company")]
        ESAOpenQuotesHeadercompany,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.pageStart")]
        ESAOpenQuotesHeaderpageStart,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rowCount")]
        ESAOpenQuotesHeaderrowCount,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.sortBy")]
        ESAOpenQuotesHeadersortBy,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.sortDirection")]
        ESAOpenQuotesHeadersortDirection,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.salesQuoteNo")]
        ESAOpenQuotesHeadersalesQuoteNo,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.quotationDate")]
        ESAOpenQuotesHeaderquotationDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.quotationExpiryDate")]
        ESAOpenQuotesHeaderquotationExpiryDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.totalRecords")]
        ESAOpenQuotesHeadertotalRecords,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.retXMLStruct")]
        ESAOpenQuotesHeaderretXMLStruct,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.dataLanguage")]
        ESAOpenQuotesHeaderdataLanguage,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.sysLanguage")]
        ESAOpenQuotesHeadersysLanguage,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.equipmentOpenQuotes.salesQuoteNo")]
        ESAOpenQuotesHeaderequipmentOpenQuotessalesQuoteNo,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.equipmentOpenQuotes.equipmentOffice")]
        ESAOpenQuotesHeaderequipmentOpenQuotesequipmentOffice,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.equipmentOpenQuotes.quotationDate")]
        ESAOpenQuotesHeaderequipmentOpenQuotesquotationDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.equipmentOpenQuotes.quotationExpiryDate")]
        ESAOpenQuotesHeaderequipmentOpenQuotesquotationExpiryDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.equipmentOpenQuotes.amount")]
        ESAOpenQuotesHeaderequipmentOpenQuotesamount,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.equipmentOpenQuotes.tax")]
        ESAOpenQuotesHeaderequipmentOpenQuotestax,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.equipmentOpenQuotes.total")]
        ESAOpenQuotesHeaderequipmentOpenQuotestotal,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.equipmentOpenQuotes.linkedOrders")]
        ESAOpenQuotesHeaderequipmentOpenQuoteslinkedOrders,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.equipmentOpenQuotes.currency")]
        ESAOpenQuotesHeaderequipmentOpenQuotescurrency,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.salesQuoteNo")]
        ESAOpenQuotesHeaderrentalOpenQuotessalesQuoteNo,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.equipmentOffice")]
        ESAOpenQuotesHeaderrentalOpenQuotesequipmentOffice,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.plannedStartDate")]
        ESAOpenQuotesHeaderrentalOpenQuotesplannedStartDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.plannedEndDate")]
        ESAOpenQuotesHeaderrentalOpenQuotesplannedEndDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.quotationDate")]
        ESAOpenQuotesHeaderrentalOpenQuotesquotationDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.quotationExpiryDate")]
        ESAOpenQuotesHeaderrentalOpenQuotesquotationExpiryDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.insuranceCharges")]
        ESAOpenQuotesHeaderrentalOpenQuotesinsuranceCharges,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.amount")]
        ESAOpenQuotesHeaderrentalOpenQuotesamount,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.tax")]
        ESAOpenQuotesHeaderrentalOpenQuotestax,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.total")]
        ESAOpenQuotesHeaderrentalOpenQuotestotal,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.linkedOrders")]
        ESAOpenQuotesHeaderrentalOpenQuoteslinkedOrders,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.rentalOpenQuotes.currency")]
        ESAOpenQuotesHeaderrentalOpenQuotescurrency,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.partsOpenQuotes.salesQuoteNo")]
        ESAOpenQuotesHeaderpartsOpenQuotessalesQuoteNo,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.partsOpenQuotes.salesOffice")]
        ESAOpenQuotesHeaderpartsOpenQuotessalesOffice,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.partsOpenQuotes.quotationDate")]
        ESAOpenQuotesHeaderpartsOpenQuotesquotationDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.partsOpenQuotes.quotationExpiryDate")]
        ESAOpenQuotesHeaderpartsOpenQuotesquotationExpiryDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.partsOpenQuotes.amount")]
        ESAOpenQuotesHeaderpartsOpenQuotesamount,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.partsOpenQuotes.tax")]
        ESAOpenQuotesHeaderpartsOpenQuotestax,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.partsOpenQuotes.total")]
        ESAOpenQuotesHeaderpartsOpenQuotestotal,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.partsOpenQuotes.linkedOrders")]
        ESAOpenQuotesHeaderpartsOpenQuoteslinkedOrders,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.partsOpenQuotes.currency")]
        ESAOpenQuotesHeaderpartsOpenQuotescurrency,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.serviceOpenQuotes.salesQuoteNo")]
        ESAOpenQuotesHeaderserviceOpenQuotessalesQuoteNo,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.serviceOpenQuotes.serviceCenter")]
        ESAOpenQuotesHeaderserviceOpenQuotesserviceCenter,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.serviceOpenQuotes.quotationDate")]
        ESAOpenQuotesHeaderserviceOpenQuotesquotationDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.serviceOpenQuotes.quotationExpiryDate")]
        ESAOpenQuotesHeaderserviceOpenQuotesquotationExpiryDate,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.serviceOpenQuotes.unitNo")]
        ESAOpenQuotesHeaderserviceOpenQuotesunitNo,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.serviceOpenQuotes.model")]
        ESAOpenQuotesHeaderserviceOpenQuotesmodel,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.serviceOpenQuotes.amount")]
        ESAOpenQuotesHeaderserviceOpenQuotesamount,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.serviceOpenQuotes.tax")]
        ESAOpenQuotesHeaderserviceOpenQuotestax,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.serviceOpenQuotes.total")]
        ESAOpenQuotesHeaderserviceOpenQuotestotal,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.serviceOpenQuotes.linkedOrders")]
        ESAOpenQuotesHeaderserviceOpenQuoteslinkedOrders,
        
        /// <remarks/>
        [XmlEnumAttribute("ESAOpenQuotesHeader.serviceOpenQuotes.currency")]
        ESAOpenQuotesHeaderserviceOpenQuotescurrency,
    }
}
