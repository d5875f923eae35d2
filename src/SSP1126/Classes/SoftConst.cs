namespace SSP1126.Classes
{
    /// <summary>
    /// The values Person.Type holds for a member and for a coach.
    /// </summary>
    public static class SoftConst
    {
        public const string PERSON_TYPE_MEMBER = "Member";
        public const string PERSON_TYPE_COACH = "Coach";
    }
}
