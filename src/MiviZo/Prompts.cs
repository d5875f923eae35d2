namespace MiviZo
{
    /// <summary>
    /// The person-type choices the lists offer; Person.GetPersonTypeQueryFilter turns each into
    /// its condition on Person.Type.
    /// </summary>
    public static class Prompts
    {
        public const string _Person_Type_All = "همه";
        public const string _Person_Type_Owner = "مالک";
        public const string _Person_Type_Renter = "مستاجر";
        public const string _Person_Type_Humen = "حقیقی";
        public const string _Person_Type_Corporation = "حقوقی";
    }
}
