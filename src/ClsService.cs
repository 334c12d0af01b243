/*
 * Query and insert wrappers that pass their arguments to CDBUtil as @0, @1 on a connection the
 * caller keeps open. The single-ID lookups use "@0 = -1 OR column = @0", so one statement serves
 * both filtered and unfiltered reads. The group, department and product queries take ID lists as
 * text, so the IDs one query returns can be comma-joined and passed to the next.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;
using ClsModel;

// An ID of -1 means all rows; ID lists are comma-joined text, where an empty text matches nothing.
namespace ClsService
{
    public class MenuCommentService
    {
        public List<ClsMenuCommentModel> getMenuComment(CDBUtil db, MySqlConnection conn, int menuCommentId)
        {
            return db.Select<ClsMenuCommentModel>(conn, "SELECT * FROM MenuComment WHERE @0 = -1 OR MenuCommentID = @0", menuCommentId);
        }

        public List<ClsMenuCommentModel> getMenuCommentByProductLevel(CDBUtil db, MySqlConnection conn, int productLevelId)
        {
            // MenuCommentID breaks ties, so rows with equal MenuCommentOrdering still come back in
            // a fixed order.
            return db.Select<ClsMenuCommentModel>(conn, "SELECT * FROM MenuComment WHERE @0 = -1 OR ProductLevelID = @0 ORDER BY MenuCommentOrdering, MenuCommentID", productLevelId);
        }

        public void insertMenuComment(CDBUtil db, MySqlConnection conn, List<ClsMenuCommentModel> menuCommentList)
        {
            foreach (ClsMenuCommentModel m in menuCommentList)
            {
                // VALUES is positional, so these seven arguments must follow the table's column
                // order. Each row runs as its own statement, and a failure stops the loop without
                // undoing rows this method already inserted.
                db.Execute(conn, "INSERT INTO MenuComment VALUES (@0, @1, @2, @3, @4, @5, @6)", m.MenuCommentID, m.ProductLevelID, m.MenuCommentName_0, m.MenuCommentName_1, m.MenuCommentName_2, m.MenuCommentName_3, m.MenuCommentOrdering);
            }
        }
    }

    public class ProductGroupService
    {
        public List<ClsProductGroupModel> getProductGroupIsCommentByProductLevel(CDBUtil db, MySqlConnection conn, int productLevelId)
        {
            // The parentheses keep IsComment = 1 in force when the ID is -1. Without them, AND
            // would bind first and -1 would return every group.
            return db.Select<ClsProductGroupModel>(conn, "SELECT ProductGroupID FROM ProductGroup WHERE IsComment = 1 AND (@0 = -1 OR ProductLevelID = @0)", productLevelId);
        }
    }

    public class ProductDeptService
    {
        public List<ClsProductDeptModel> getProductDeptByProductGroup(CDBUtil db, MySqlConnection conn, String productGroupIds)
        {
            return db.Select<ClsProductDeptModel>(conn, "SELECT ProductDeptID FROM ProductDept WHERE FIND_IN_SET(ProductGroupID, @0)", productGroupIds);
        }
    }

    public class ProductLevelService
    {
        public List<ClsProductLevelModel> getProductLevel(CDBUtil db, MySqlConnection conn, int productLevelId)
        {
            return db.Select<ClsProductLevelModel>(conn, "SELECT * FROM ProductLevel WHERE @0 = -1 OR ProductLevelID = @0", productLevelId);
        }
    }

    public class ProductsService
    {
        public List<ClsProductsModel> getProductsByID(CDBUtil db, MySqlConnection conn, int productId)
        {
            return db.Select<ClsProductsModel>(conn, "SELECT ProductID, ProductName FROM Products WHERE @0 = -1 OR ProductID = @0", productId);
        }

        public List<ClsProductsModel> getProductsByProductDept(CDBUtil db, MySqlConnection conn, String productDeptIds, String excludedProductIds)
        {
            // An empty exclusion text makes FIND_IN_SET return 0, so NOT excludes nothing. For
            // example, departments "3,5" with exclusions "12" return the products in departments 3
            // or 5 except product 12.
            return db.Select<ClsProductsModel>(conn, "SELECT ProductID, ProductName FROM Products WHERE FIND_IN_SET(ProductDeptID, @0) AND NOT FIND_IN_SET(ProductID, @1)", productDeptIds, excludedProductIds);
        }
    }

    public class ProductPriceService
    {
        public List<ClsProductPriceModel> getProductPriceByProductID(CDBUtil db, MySqlConnection conn, int productId)
        {
            return db.Select<ClsProductPriceModel>(conn, "SELECT * FROM ProductPrice WHERE @0 = -1 OR ProductID = @0", productId);
        }
    }
}
