namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    /// <summary>
    /// Marks the plain value holders of a colour space, HSB and RGB.
    /// </summary>
    internal interface IColorSpaceStructure
    {
    }
}
