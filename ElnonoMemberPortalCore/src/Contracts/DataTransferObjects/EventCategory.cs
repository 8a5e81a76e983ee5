namespace Elnono.MemberPortal.Contracts.DataTransferObjects
{
    /// <summary>
    /// The category of an event. Names that mean the same share one value: None (the filter for
    /// all events) and Unknown, Fair and Messe, CompanyExternal and Extern.
    /// </summary>
    public enum EventCategory
    {
        None = 0,
        Unknown = None,
        Fair,
        Messe = Fair,
        CompanyInternal,
        CompanyExternal,
        Extern = CompanyExternal,
        College,
        Information,
        Projektbesuche,
        Poker,
        LifeShape,
        LanParty,
        MoviesAndSeries,
        Applications,
        MLW,
        Kickoff,
        Deadline,
        Institut,
        Lunch,
        PersonaleFlur,
        Veranstaltung
    }
}
