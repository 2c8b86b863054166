/// <summary>
/// Declares an empty public class that holds no data and defines no behavior.
/// </summary>
public class NimbleBridge_MockDataStorage
{
}
