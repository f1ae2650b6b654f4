using System.Web.Services;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

namespace MELNELIN.eSales.ZensaTra.InvoiceHeaders {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
        
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
        public enum filterAttributeListDT {
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.businessPartner")]
            ESAInvoiceHeadersbusinessPartner,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.startDate")]
            ESAInvoiceHeadersstartDate,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.endDate")]
            ESAInvoiceHeadersendDate,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.company")]
            ESAInvoiceHeaderscompany,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.pageStart")]
            ESAInvoiceHeaderspageStart,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.rowCount")]
            ESAInvoiceHeadersrowCount,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.inputDepartment")]
            ESAInvoiceHeadersinputDepartment,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceReturnStruct")]
            ESAInvoiceHeadersinvoiceReturnStruct,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.orderNo")]
            ESAInvoiceHeadersorderNo,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceNo")]
            ESAInvoiceHeadersinvoiceNo,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.sortDirection")]
            ESAInvoiceHeaderssortDirection,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.sortBy")]
            ESAInvoiceHeaderssortBy,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.totalRecords")]
            ESAInvoiceHeaderstotalRecords,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.dataLanguage")]
            ESAInvoiceHeadersdataLanguage,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.sysLanguage")]
            ESAInvoiceHeaderssysLanguage,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.invoiceNumber")]
            ESAInvoiceHeadersinvoiceHeaderinvoiceNumber,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.orderNumber")]
            ESAInvoiceHeadersinvoiceHeaderorderNumber,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.invoiceDate")]
            ESAInvoiceHeadersinvoiceHeaderinvoiceDate,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.department")]
            ESAInvoiceHeadersinvoiceHeaderdepartment,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.departmentDesc")]
            ESAInvoiceHeadersinvoiceHeaderdepartmentDesc,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.departmentType")]
            ESAInvoiceHeadersinvoiceHeaderdepartmentType,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.dueDate")]
            ESAInvoiceHeadersinvoiceHeaderdueDate,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.termsOfPayment")]
            ESAInvoiceHeadersinvoiceHeadertermsOfPayment,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.tax")]
            ESAInvoiceHeadersinvoiceHeadertax,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.amount")]
            ESAInvoiceHeadersinvoiceHeaderamount,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.balance")]
            ESAInvoiceHeadersinvoiceHeaderbalance,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.status")]
            ESAInvoiceHeadersinvoiceHeaderstatus,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.total")]
            ESAInvoiceHeadersinvoiceHeadertotal,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.currency")]
            ESAInvoiceHeadersinvoiceHeadercurrency,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.bucketPeriod")]
            ESAInvoiceHeadersinvoiceHeaderbucketPeriod,
            
            [System.Xml.Serialization.XmlEnumAttribute("ESAInvoiceHeaders.invoiceHeader.age")]
            ESAInvoiceHeadersinvoiceHeaderage,
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
        
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
        public enum ComparisonExpressionTypeComparisonOperator {
            
            le,
            
            lt,
            
            ge,
            
            gt,
            
            ne,
            
            eq,
            
            like,
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
        
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAInvoiceHeaders")]
        public enum LogicalExpressionTypeLogicalOperator {
            
            or,
            
            and,
        }
    }
