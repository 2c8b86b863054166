/*
 * Declares marker attributes that attach hints about code to static analysis tools. They carry
 * data only, and nothing happens at runtime unless something reads them back through reflection.
 * Each one stores at most one value, fixed by its constructor through a private setter.
 * AttributeUsage decides where each can go: some only on parameters, some on methods, and the
 * location-format group only on the assembly, where AllowMultiple lets several formats be listed.
 * Many of the ASP.NET MVC and Razor markers are bare tags with no stored data at all.
 */
namespace BravoNor.Core.Annotations
{
  using System;

  /// <summary>
  /// Indicates that marked method builds string by the format pattern and (optional) arguments.
  /// </summary>
  [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
  public sealed class StringFormatMethodAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of StringFormatMethodAttribute
    /// </summary>
    /// <param name="formatParameterName">Specifies which parameter of an annotated method should be treated as format-string</param>
    public StringFormatMethodAttribute(string formatParameterName)
    {
      // The stored value is the name of a parameter, not the pattern itself. For a method
      // Log(string fmt, params object[] args) marked [StringFormatMethod("fmt")],
      // FormatParameterName holds "fmt", naming the argument to be read as the format pattern for
      // args. The private setter keeps it fixed once built. With AllowMultiple false, one method
      // or constructor can name only one format parameter.
      this.FormatParameterName = formatParameterName;
    }

    /// <summary>
    /// Gets format parameter name
    /// </summary>
    public string FormatParameterName { get; private set; }
  }

  /// <summary>
  /// Indicates the parameter that contains the name of an item to invoke.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
  public sealed class InvokerParameterNameAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of InvokerParameterNameAttribute
    /// </summary>
    public InvokerParameterNameAttribute()
    {
    }
  }

  /// <summary>
  /// Indicates whether the marked element should be localized.
  /// </summary>
  [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
  public sealed class LocalizationRequiredAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of LocalizationRequiredAttribute
    /// </summary>
    public LocalizationRequiredAttribute()
      : this(true)
    {
    }

    /// <summary>
    /// Initializes new instance of LocalizationRequiredAttribute
    /// </summary>
    /// <param name="required"><c>True</c> if localization is required, otherwise <c>False</c>.</param>
    public LocalizationRequiredAttribute(bool required)
    {
      // Both constructors end here. The parameterless one chains through this(true), so a bare
      // [LocalizationRequired] means Required is true, while [LocalizationRequired(false)] marks
      // an element whose strings are to stay as written. AttributeTargets.All lets it sit on any
      // element, but AllowMultiple false means one element cannot carry both answers.
      this.Required = required;
    }

    /// <summary>
    /// Gets a value indicating whether string should be localized
    /// </summary>
    /// <value>
    /// <c>True</c> if the string should be localized, <c>False</c> if the string should not be localized.
    /// </value>
    public bool Required { get; private set; }
  }

  /// <summary>
  /// When applied to a target attribute, specifies a requirement for any type marked
  /// with the target attribute to implement or inherit specific type or types.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
  [BaseTypeRequired(typeof(Attribute))]
  public sealed class BaseTypeRequiredAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of BaseTypeRequiredAttribute
    /// </summary>
    /// <param name="baseType">Specifies which types are required</param>
    public BaseTypeRequiredAttribute([NotNull] Type baseType)
    {
      // Holds the type that classes marked with the target attribute must derive from or
      // implement. This class is itself marked with typeof(Attribute), so it may only be placed on
      // attribute classes. AllowMultiple true lets several required types be listed by repeating
      // the mark on the same class.
      this.BaseType = baseType;
    }

    /// <summary>
    /// Gets a value of a base type
    /// </summary>
    [NotNull]
    public Type BaseType { get; private set; }
  }

  /// <summary>
  /// Indicates that the marked symbol is used implicitly
  /// (e.g. via reflection, in external library), so this symbol
  /// will not be marked as unused (as well by other usage inspections)
  /// </summary>
  [MeansImplicitUse]
  public sealed class PublicAPIAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of PublicAPIAttribute
    /// </summary>
    public PublicAPIAttribute()
    {
    }

    /// <summary>
    /// Initializes new instance of PublicAPIAttribute
    /// </summary>
    /// <param name="comment">Comment describing reason of attribute usage</param>
    public PublicAPIAttribute([NotNull] string comment)
    {
      // Only this constructor sets Comment. With the parameterless form it is never assigned and
      // keeps the string default, null. The class has no AttributeUsage of its own, so the
      // language defaults apply: any target, one use per element, and inherited by derived
      // elements.
      this.Comment = comment;
    }

    /// <summary>
    /// Gets a comment describing reason of attribute usage
    /// </summary>
    [NotNull]
    public string Comment { get; private set; }
  }

  /// <summary>
  /// Indicates that the marked parameter is enumerated instantly inside the consuming method.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
  public sealed class InstantHandleAttribute : Attribute
  {
  }

  /// <summary>
  /// Indicates that the marked method is a pure function and its return
  /// value should not be ignored
  /// </summary>
  [AttributeUsage(AttributeTargets.Method, Inherited = true)]
  public sealed class PureAttribute : Attribute
  {
  }

  /// <summary>
  /// <c>[AspMvcAreaMasterLocationFormat]</c> indicates the format string that is used to locate master pages 
  /// for an area using the specified <c>areaName</c>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of <see cref="AspMvcAreaMasterLocationFormatAttribute"/>
    /// </summary>
    /// <param name="format"></param>
    public AspMvcAreaMasterLocationFormatAttribute(string format)
    {
    }
  }

  /// <summary>
  /// <c>[AspMvcAreaPartialViewLocationFormat]</c> indicates the format string that is used to locate partial views 
  /// for an area using the specified <c>areaName</c>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of <see cref="AspMvcAreaPartialViewLocationFormatAttribute"/>
    /// </summary>
    /// <param name="format"></param>
    public AspMvcAreaPartialViewLocationFormatAttribute(string format)
    {
    }
  }

  /// <summary>
  /// <c>[AspMvcAreaViewLocationFormat]</c> indicates the format string that is used to locate views 
  /// for an area using the specified <c>areaName</c>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of <see cref="AspMvcAreaViewLocationFormatAttribute"/>
    /// </summary>
    /// <param name="format"></param>
    public AspMvcAreaViewLocationFormatAttribute(string format)
    {
    }
  }

  /// <summary>
  /// <c>[AspMvcMasterLocationFormat]</c> indicates the format string that is used to locate master pages.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcMasterLocationFormatAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of <see cref="AspMvcMasterLocationFormatAttribute"/>
    /// </summary>
    /// <param name="format"></param>
    public AspMvcMasterLocationFormatAttribute(string format)
    {
    }
  }

  /// <summary>
  /// <c>[AspMvcPartialViewLocationFormat]</c> indicates the format string that is used to locate partial views.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcPartialViewLocationFormatAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of <see cref="AspMvcPartialViewLocationFormatAttribute"/>
    /// </summary>
    /// <param name="format"></param>
    public AspMvcPartialViewLocationFormatAttribute(string format)
    {
    }
  }

  /// <summary>
  /// <c>[AspMvcViewLocationFormatAttribute]</c> indicates the format string that is used to locate views.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcViewLocationFormatAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of <see cref="AspMvcViewLocationFormatAttribute"/>
    /// </summary>
    /// <param name="format"></param>
    public AspMvcViewLocationFormatAttribute(string format)
    {
    }
  }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter is an MVC action.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
  public sealed class AspMvcActionAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of AspMvcActionAttribute
    /// </summary>
    public AspMvcActionAttribute()
    {
    }

    /// <summary>
    /// Initializes new instance of AspMvcActionAttribute
    /// </summary>
    /// <param name="anonymousProperty">Used when there is no property or field associated with the action.</param>
    public AspMvcActionAttribute([NotNull] string anonymousProperty)
    {
      // Only the string constructor assigns AnonymousProperty, so [AspMvcAction] with no argument
      // leaves it null. The string form supplies the action name literally when no property or
      // field is tied to it, as in [AspMvcAction("Index")]. Because the targets include Method as
      // well as Parameter, the mark can sit on a method or on one of its parameters.
      this.AnonymousProperty = anonymousProperty;
    }

    /// <summary>
    /// Gets anonymous property
    /// </summary>
    [NotNull]
    public string AnonymousProperty { get; private set; }
  }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that the marked parameter is an MVC area.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcAreaAttribute : PathReferenceAttribute
  {
    /// <summary>
    /// Initializes new instance of AspMvcAreaAttribute
    /// </summary>
    public AspMvcAreaAttribute()
    {
    }

    /// <summary>
    /// Initializes new instance of AspMvcAreaAttribute
    /// </summary>
    /// <param name="anonymousProperty">Used when there is no property or field associated with the area.</param>
    public AspMvcAreaAttribute([NotNull] string anonymousProperty)
    {
      // Follows the same pattern as the action and controller marks: the parameterless constructor
      // leaves AnonymousProperty null, and the string one fixes it through the private setter.
      // Unlike those two, it derives from PathReferenceAttribute rather than Attribute and is
      // limited to parameters.
      this.AnonymousProperty = anonymousProperty;
    }

    /// <summary>
    /// Gets the anonymous property.
    /// </summary>
    [NotNull]
    public string AnonymousProperty { get; private set; }
  }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter is an MVC controller.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
  public sealed class AspMvcControllerAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of AspMvcControllerAttribute
    /// </summary>
    public AspMvcControllerAttribute()
    {
    }

    /// <summary>
    /// Initializes new instance of AspMvcControllerAttribute
    /// </summary>
    /// <param name="anonymousProperty">Used when there is no property or field associated with the controller.</param>
    public AspMvcControllerAttribute([NotNull] string anonymousProperty)
    {
      // Holds one optional literal controller name, stored once and never changed afterwards. It
      // is null when the parameterless constructor is used. Like the action mark, it can be placed
      // on a method or on a parameter.
      this.AnonymousProperty = anonymousProperty;
    }

    /// <summary>
    /// Gets the anonymous property.
    /// </summary>
    [NotNull]
    public string AnonymousProperty { get; private set; }
  }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that the marked parameter is an MVC master view.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcMasterAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. Allows passing of a MVC model type to a method.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcModelTypeAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that the marked parameter is an MVC partial view.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
  public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. Allows disabling of view errors for the marked class or method.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
  public sealed class AspMvcSupressViewErrorAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that the marked parameter is an MVC display template.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcDisplayTemplateAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that the marked parameter is an MVC editor template.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcEditorTemplateAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that the marked parameter is an MVC template.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcTemplateAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that the marked parameter is an MVC view.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
  public sealed class AspMvcViewAttribute : PathReferenceAttribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that the marked parameter or property is an MVC action selector.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
  public sealed class AspMvcActionSelectorAttribute : Attribute
  {
  }

  /// <summary>
  /// Indicates that the marked element holds the attributes of an HTML element.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, Inherited = true)]
  public sealed class HtmlElementAttributesAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="HtmlElementAttributesAttribute"/> class.
    /// </summary>
    public HtmlElementAttributesAttribute()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HtmlElementAttributesAttribute"/> class.
    /// </summary>
    /// <param name="name">Tag name.</param>
    public HtmlElementAttributesAttribute([NotNull] string name)
    {
      // Name is set only when a tag name is given. The parameterless constructor marks a member as
      // holding HTML attributes without naming an element and leaves Name null. Properties, fields
      // and parameters are the allowed targets.
      this.Name = name;
    }

    /// <summary>
    /// Gets the tag name.
    /// </summary>
    [NotNull]
    public string Name { get; private set; }
  }

  /// <summary>
  /// Indicates that the marked parameter is an HTML attribute value.
  /// </summary>
  [AttributeUsage(
    AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, Inherited = true)]
  public sealed class HtmlAttributeValueAttribute : Attribute
  {
    /// <summary>
    /// Initializes new instance of HtmlAttributeValueAttribute
    /// </summary>
    /// <param name="name">Attribute name</param>
    public HtmlAttributeValueAttribute([NotNull] string name)
    {
      // Unlike the element-attributes mark, this one has no parameterless constructor, so every
      // use must name the HTML attribute whose value the marked member holds, as in
      // [HtmlAttributeValue("href")]. Name is therefore always assigned at construction.
      this.Name = name;
    }

    /// <summary>
    /// Gets attribute name
    /// </summary>
    [NotNull]
    public string Name { get; private set; }
  }

  /// <summary>
  /// Specifies that the marked method or parameter is an ASP Razor section.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, Inherited = true)]
  public sealed class RazorSectionAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RazorSectionAttribute"/> class.
    /// </summary>
    public RazorSectionAttribute()
    {
    }
  }
}
