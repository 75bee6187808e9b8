using System;
using Dot.StreamObject;

//******************************************************************
//* Entity classes of UID02580A: each property is a column of the
//* table named as the class less "Entity" (db/schema.sql).
//******************************************************************
namespace Ixlelin.Entity
{
    public class PORHDTMEntity : EntityObject
    {
        public string PO_NO { get; set; }
        public string ODTP_STATUS { get; set; }
        public string ODTP_CODE { get; set; }
        public string COMP_CODE { get; set; }
        public string CCY_CODE { get; set; }
        public string PO_PMT_CODE { get; set; }
        public decimal XCHG_RATE { get; set; }
        public DateTime PO_REQ_DATE { get; set; }
        public string VEN_CODE { get; set; }
        public string BUYER_CODE { get; set; }
        public string DELY_CODE { get; set; }
        public string PO_ODTP_RMKS01 { get; set; }
        public DateTime ZADD_DATE { get; set; }
        public string ZADD_USER { get; set; }
        public DateTime ZCHG_DATE { get; set; }
        public string ZCHG_USER { get; set; }
        public string ZSECURITY_CODE1 { get; set; }
        public string ZSECURITY_CODE2 { get; set; }
        public string ZSECURITY_CODE3 { get; set; }
        public string ZSECURITY_CODE4 { get; set; }
        public string ZSECURITY_CODE5 { get; set; }
        public string ZSECURITY_CODE6 { get; set; }
        public int ZSECURITY_RIGHT { get; set; }
    }

    public class PORDTLMEntity : EntityObject
    {
        public string PO_NO { get; set; }
        public int PO_LINE_NO { get; set; }
    }

    public class ZUODTPTMEntity : EntityObject
    {
        public string ODTP_CODE { get; set; }
    }

    public class ZNCOMPTMEntity : EntityObject
    {
        public string COMP_CODE { get; set; }
    }

    public class CCYRTBMEntity : EntityObject
    {
        public string CCY_CODE { get; set; }
        public decimal XCHG_RATE { get; set; }
    }

    public class PMTCDTMEntity : EntityObject
    {
        public string PMT_CODE { get; set; }
    }

    public class VENRTBMEntity : EntityObject
    {
        public string VEN_CODE { get; set; }
    }

    public class BUYERTMEntity : EntityObject
    {
        public string BUYER_CODE { get; set; }
    }

    public class DELYTBMEntity : EntityObject
    {
        public string DELY_CODE { get; set; }
    }
}
