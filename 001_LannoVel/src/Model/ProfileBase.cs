namespace LannoVel.Model
{
    /// <summary>
    /// What a profile and a legacy profile share: the name shown in the profile lists.
    /// </summary>
    public class ProfileBase
    {
        public string Name { get; set; }
    }
}
