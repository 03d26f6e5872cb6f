namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// A company profile.
    /// </summary>
    public interface ICompany : IEntity
    {
        string Name { get; }
        IAddress Address { get; }
    }
}
