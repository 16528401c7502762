using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Intellect.Internal;
using System.Collections.Generic;

namespace Cognex.Telvaren.Intellect.Internal
{
  /// <summary>
  /// Describes the result of a login.
  /// </summary>
  /// 
  /// <typeparam name="None">
  /// This structure is thread-safe (see <see cref="TelvarenDevice"/> and 
  /// <a href="docId:8659be88-53c6-4a68-98e5-d7124e624fcf">Multithreading 
  /// Overview</a> for more information).
  /// </typeparam>
  internal struct TelvarenIntellectLoginResult
  {
    #region Internal members

    /// <summary>
    /// The login result code. 
    /// </summary>
    public TelvarenIntellectLoginCode ErrorCode;

    /// <summary>
    /// The access rights provided with that login.
    /// </summary>
    public uint AccessRights;

    /// <summary>
    /// The user's full name.
    /// </summary>
    public string FullUserName;

    /// <summary>
    /// The login result code enum as a string.
    /// </summary>
    public string ErrorCodeName
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
          "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", 
          Justification = "Resources are alterable by design.")]
        [global::CoverageExclude]  // resources are alterable and can't be tested
        get
        {
            return TelvarenIntellectResources.Text(ErrorCode);
        }
    }

    #endregion
  }

  internal struct TelvarenIntellectProductsInfo
  {
    #region Internal members
    public short PowerOnProduct;
    public short InspectionProduct;
    public short SelectedProduct;
    public List<TelvarenIntellectProduct> Products;
    /// <summary>
    /// Finds a product by name.
    /// </summary>
    /// 
    /// <param name="name">
    /// The name of the product to find.
    /// </param>
    /// 
    /// <returns>
    /// The ID of the product with name 'name' or -1 if such a 
    /// product does not exist.
    /// </returns>
    public short FindProduct(string name)
    {
        foreach (TelvarenIntellectProduct product in Products)
            if (product.Name == name) return product.ID;
        return -1;
    }

    /// <summary>
    /// Finds a product by ID
    /// </summary>
    /// 
    /// <param name="id">
    /// The ID of the product to find.
    /// </param>
    /// 
    /// <returns>
    /// The Name of the product with id 'id' or null if such 
    /// a product does not exist.
    /// </returns>
    public string FindProduct(short id)
    {
        foreach (TelvarenIntellectProduct product in Products)
            if (product.ID == id) return product.Name;
        return null;
    }

    /// <summary>
    /// Checks if a product exists.
    /// </summary>
    /// 
    /// <param name="id">
    /// The ID of the product to find.
    /// </param>
    /// 
    /// <returns>
    /// True if the product was found and false otherwise.
    /// </returns>
    public bool ProductExists(short id)
    {
        foreach (TelvarenIntellectProduct product in Products)
            if (product.ID == id) return true;
        return false;
    }
    #endregion
  }

  internal struct TelvarenIntellectQueuedImage
  {
    #region Internal members
    public int ID;
    public sbyte ProductResult;
    public short ProductId;
    public TelvarenStatusLevel Status
    {
        get
        {
            if (ProductResult >= 16)
                return TelvarenStatusLevel.Fail;
            else if (ProductResult > -1)
                return TelvarenStatusLevel.Pass;
            else if (ProductResult == -1)
                return TelvarenStatusLevel.Warning;
            else
                return TelvarenStatusLevel.Information;
        }
    }
    #endregion
  }
}
