/*
 * Plain row holders that CDBUtil.Select fills by reflection. Each column a query returns must have
 * a property of exactly that name here, or the read throws. The four MenuCommentName slots hold
 * one name per language, and genTable picks one of them by index.
 */
using System;

namespace ClsModel
{
    public class ClsMenuCommentModel
    {
        /// <summary>
        /// genTable also compares this value against ProductID to find a product and its price.
        /// </summary>
        public int MenuCommentID { get; set; }
        public int ProductLevelID { get; set; }
        public String MenuCommentName_0 { get; set; }
        public String MenuCommentName_1 { get; set; }
        public String MenuCommentName_2 { get; set; }
        public String MenuCommentName_3 { get; set; }
        public int MenuCommentOrdering { get; set; }
    }

    public class ClsProductGroupModel
    {
        public int ProductGroupID { get; set; }
    }

    public class ClsProductDeptModel
    {
        public int ProductDeptID { get; set; }
    }

    public class ClsProductsModel
    {
        public int ProductID { get; set; }
        public String ProductName { get; set; }
    }

    public class ClsProductLevelModel
    {
        public int ProductLevelID { get; set; }
        public String ProductLevelName { get; set; }
    }

    public class ClsProductPriceModel
    {
        public int ProductID { get; set; }
        public decimal ProductPrice { get; set; }
    }
}
