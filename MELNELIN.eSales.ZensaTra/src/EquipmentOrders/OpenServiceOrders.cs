using System.Web.Services;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

namespace MELNELIN.eSales.ZensaTra.EquipmentOrders
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
    public enum filterAttributeListDT {
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.UnitNumber")]
        ESAOpenServiceOrdersUnitNumber,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.businessPartner")]
        ESAOpenServiceOrdersbusinessPartner,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.rowCount")]
        ESAOpenServiceOrdersrowCount,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.pageStart")]
        ESAOpenServiceOrderspageStart,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.totalRecords")]
        ESAOpenServiceOrderstotalRecords,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.sortBy")]
        ESAOpenServiceOrderssortBy,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.sortDirection")]
        ESAOpenServiceOrderssortDirection,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.status")]
        ESAOpenServiceOrdersstatus,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.orderNo")]
        ESAOpenServiceOrdersorderNo,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.orderDate")]
        ESAOpenServiceOrdersorderDate,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.RetOpenServOrder")]
        ESAOpenServiceOrdersRetOpenServOrder,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.bpname")]
        ESAOpenServiceOrdersbpname,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.dataLanguage")]
        ESAOpenServiceOrdersdataLanguage,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.sysLanguage")]
        ESAOpenServiceOrderssysLanguage,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.ServiceOrder.OrderNo")]
        ESAOpenServiceOrdersServiceOrderOrderNo,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.ServiceOrder.ServiceCenter")]
        ESAOpenServiceOrdersServiceOrderServiceCenter,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.ServiceOrder.OrderDate")]
        ESAOpenServiceOrdersServiceOrderOrderDate,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.ServiceOrder.PromiseDate")]
        ESAOpenServiceOrdersServiceOrderPromiseDate,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.ServiceOrder.Model")]
        ESAOpenServiceOrdersServiceOrderModel,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.ServiceOrder.Tax")]
        ESAOpenServiceOrdersServiceOrderTax,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.ServiceOrder.Amount")]
        ESAOpenServiceOrdersServiceOrderAmount,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.ServiceOrder.Total")]
        ESAOpenServiceOrdersServiceOrderTotal,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.ServiceOrder.Status")]
        ESAOpenServiceOrdersServiceOrderStatus,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.ServiceOrder.businessPartner")]
        ESAOpenServiceOrdersServiceOrderbusinessPartner,
        
        [System.Xml.Serialization.XmlEnumAttribute("ESAOpenServiceOrders.ServiceOrder.bpName")]
        ESAOpenServiceOrdersServiceOrderbpName,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenServiceOrders")]
    public enum LogicalExpressionTypeLogicalOperator {
        
        or,
        
        and,
    }
}
