namespace LannoVel.Model
{
    /// <summary>
    /// Written for this build from its callers: what a profile and a legacy profile share, the name
    /// shown in the profile lists.
    /// </summary>
    public class ProfileBase
    {
        public string Name { get; set; }
    }
}
