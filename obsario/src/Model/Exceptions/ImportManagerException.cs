using System;
using System.Collections.Generic;
using obsario.Attributes;
using obsario.Exceptions;

namespace obsario.Model.Exceptions
{
  /// <summary>
  /// Levée lors de la validation d'un fichier importé
  /// </summary>
  [SkipTypeScriptGeneration()]
  public class ImportManagerException : obsarioException
  {
    #region Propriétés

    /// <summary>
    /// Récupère la liste des erreurs
    /// </summary>
    public List<string>
      Errors
    {
      get;
      set;
    } = new List<string>();

    #endregion

    #region Constructeur

    /// <summary>
    /// Constructeur ImportManagerException
    /// </summary>
    public ImportManagerException()
      : base( obsarioErrorCode.ValidationError )
    {
      // Only this constructor applies the ValidationError code. The other constructors keep the
      // empty list from the property initializer.
      Errors = new List<string>();
    }

    /// <summary>
    /// Constructeur ImportManagerException
    /// </summary>
    public ImportManagerException( string message ) : base( message ) { }

    /// <summary>
    /// Constructeur ImportManagerException
    /// </summary>
    public ImportManagerException( string message, Exception inner ) : base( message, inner ) { }

    /// <summary>
    /// Constructeur ImportManagerException
    /// </summary>
    public ImportManagerException( obsarioErrorCode errorCode ) : base( errorCode ) { }

    /// <summary>
    /// Constructeur ImportManagerException
    /// </summary>
    public ImportManagerException( obsarioErrorCode errorCode, string tradCode ) : base( errorCode, tradCode ) { }

    /// <summary>
    /// Constructeur ImportManagerException
    /// </summary>
    public ImportManagerException( obsarioErrorCode errorCode, string tradCode, Dictionary<string, string> replacementValues ) : base( errorCode, tradCode, replacementValues ) { }

    #endregion

    /// <summary>
    /// Méthode mettant à jour la propriété Errors
    /// </summary>
    public ImportManagerException
      AddError( string message )
    {
      // Messages are appended as given, with no check for null or duplicates. If Errors was set to
      // null through the public setter, this throws NullReferenceException.
      Errors.Add( message );
      // Returns the same instance so calls chain: AddError(a).AddError(b) leaves two entries.
      return this;
    }
  }
}
