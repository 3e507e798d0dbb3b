/// <summary>
/// Plain data holders for dashboard charts and event lists. Every member is an auto-property with
/// no logic. Dates and times are kept as preformatted strings, not DateTime values, so any parsing
/// or formatting happens where these objects are filled or read.
/// </summary>
public class Restriction
{
    public string TheDate { get; set; }
    public int DeniedUL { get; set; }
    public int DeniedWindows { get; set; }
}

public class DeniedLogon
{
    public string TheDate { get; set; }
    public int DeniedCount { get; set; }
}

public class DeniedLogonEvent
{
    public string TheDate { get; set; }
    public string UserName { get; set; }
    public string UserAccount { get; set; }
    public string EventType { get; set; }
}

public class Evolution
{
    public string TheDate { get; set; }
    public int SessionCount { get; set; }
    public int SessionRasCount { get; set; }
    public int SessionIisCount { get; set; }
    public int MachineCount { get; set; }
}

public class HistoryEvent
{
    /// <summary>
    /// EventTime is a string like every other member here, so sorting or comparing it works on
    /// text, not on instants.
    /// </summary>
    public string EventTime { get; set; }
    public string UserName { get; set; }
    public string UserAccount { get; set; }
    public string ComputerName { get; set; }
    public string SessionType { get; set; }
    public string DescriptionEventType { get; set; }
    public string DetailEventType { get; set; }
    public string ClientAddress { get; set; }
    public string ClientName { get; set; }
    public string Icon { get; set; }
}
