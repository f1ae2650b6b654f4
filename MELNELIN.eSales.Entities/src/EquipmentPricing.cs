/*
 * Carries the price figures of one unit as a data contract: sales price, book value, LCC and
 * formula cost, each in a plain and a configuration variant, plus unit, model and currency text.
 * Every money property stores its value in a private field that is not marked for serialization
 * and rounds it to two decimals on read. Serialized output and callers therefore see rounded
 * values, while the field keeps full precision.
 */
using System;
using System.Runtime.Serialization;

namespace MELNELIN.eSales.Entities
{
 [DataContract]
 public class EquipmentPricing
 {
   private double _salesprice;
   private double _bookvalue;
   private double _consalesprice;
   private double _conbookvalue;
   private double _configurationflcc;
   private double _lcc;
   private double _formulaCost;
   private double _conFormulaCost;
   [DataMember] public string UnitNo;
   /// <summary>
   /// Setting 10.456 and then reading gives 10.46. The stored field is left unchanged, so repeated
   /// reads never compound the rounding.
   /// </summary>
   [DataMember] public double SalesPrice
   {
    set{ _salesprice = value; }
    get { return Math.Round(_salesprice,2); }
   }
   [DataMember] public double BookValue
   {
    set { _bookvalue = value; }
    get { return Math.Round(_bookvalue,2); }
   }
   [DataMember] public string ModelCode;
   [DataMember] public double ConfigurationSalesPrice
   {
    set{ _consalesprice = value; }
    get { return Math.Round(_consalesprice,2); }
   } 
   [DataMember] public double ConfigurationBookValue 
   {
    set { _conbookvalue = value; }
    get { return Math.Round(_conbookvalue,2); }
   }
   [DataMember] public double ConfigurationLCC
   {
    set { _configurationflcc = value; }
    get { return Math.Round(_configurationflcc,2); }
   }
   [DataMember] public double LCC
   {
    set { _lcc = value; }
    get { return Math.Round(_lcc,2); }
   }
   [DataMember] public string Currency;
   [DataMember] public double FormulaCost 
   { 
        set { _formulaCost = value; }
        get { return Math.Round(_formulaCost, 2); }
    }
    [DataMember] public double ConfigurationFormulaCost 
   { 
        set { _conFormulaCost = value; }
        get { return Math.Round(_conFormulaCost, 2); }
    }
 }
}
