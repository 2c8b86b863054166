// Stand-in for the attributes of the StrangeIoC dependency-injection library (global namespace, as the
// callers use them), written from this project's callers; replaces that library's Inject/Construct/PostConstruct.
using System;

[AttributeUsage(AttributeTargets.Property, Inherited = true)]
public class Inject : Attribute
{
    public Inject()
    {
    }

    public Inject(object name)
    {
        this.name = name;
    }

    public object name { get; set; }
}

[AttributeUsage(AttributeTargets.Constructor)]
public class Construct : Attribute
{
}

[AttributeUsage(AttributeTargets.Method, Inherited = true)]
public class PostConstruct : Attribute
{
}
