namespace LANLETEC
{
    /// <summary>
    /// Order of the pet book list.
    /// </summary>
    public enum EPetBookSortType
    {
        None,
        CollectionNo,
        GradeNo,
    }
}
