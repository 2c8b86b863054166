/*
 * The analysis markers that the other annotation files use but do not declare.
 */
namespace BravoNor.Core.Annotations
{
  using System;

  /// <summary>
  /// Indicates that the marked symbol is used implicitly (e.g. via reflection).
  /// </summary>
  [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
  public sealed class UsedImplicitlyAttribute : Attribute
  {
  }

  /// <summary>
  /// Should be used on attributes; a symbol marked with such an attribute counts as used implicitly.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
  public sealed class MeansImplicitUseAttribute : Attribute
  {
  }

  /// <summary>
  /// Indicates that the value of the marked element can never be null.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
  public sealed class NotNullAttribute : Attribute
  {
  }

  /// <summary>
  /// Base of the markers whose parameter is a path to a file or folder.
  /// </summary>
  public abstract class PathReferenceAttribute : Attribute
  {
  }
}
