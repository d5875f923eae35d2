namespace App.Tokens
{
    /// <summary>
    /// None comes first, so it is the value an unset CellKind holds.
    /// </summary>
    public enum CellKind
    {
        None,
        Text,
        Number,
        Integer,
        Money,
        Percent,
        Quantity,
        Amount,
        Date,
        Time,
        DateTime,
        ShortDate,
        LongDate,
        MonthYear,
        Title,
        Header,
        Cell,
        Square,
        Circle
    }
}
