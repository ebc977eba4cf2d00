/*
 * Checks the string encryption extension and the resource lookups that attributes on an enum
 * drive. Members of the enum below name their resources, and a member without attributes falls
 * back to its own name and to no image.
 */
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Resources;
using Xunit;
using InfrastructureResources = MivaTro.Enterprise.Infrastructure.Properties.Resources;

namespace Shout.Tests.Infrastructure
{
    /// <summary>
    /// ResourceType points the lookups at the resources class, and each member's ResourceName and
    /// ResourceImageName are keys in that class.
    /// </summary>
    [ResourceType(typeof(InfrastructureResources))]
    public enum ResourceChoice
    {
        [ResourceName("OkText"), ResourceImageName("Add")]
        Accept,

        [ResourceName("CancelText")]
        Decline,

        Plain
    }

    public class SecurityResourcesTests
    {
        [Fact]
        public void StringEncryptsAndDecryptsBack()
        {
            const string secret = "proxy p@ss wörd";
            var encrypted = secret.Encrypt();
            Assert.NotEqual(secret, encrypted);
            Assert.Equal(secret, encrypted.Decrypt());

            // A long text that ends in a non-ASCII character checks that both length and encoding
            // survive the round trip.
            var longText = new string('x', 5000) + "é";
            Assert.Equal(longText, longText.Encrypt().Decrypt());
        }

        [Fact]
        public void EnumNamesAndImagesResolveFromResources()
        {
            Assert.Equal(InfrastructureResources.OkText, ResourceChoice.Accept.GetName());
            Assert.Equal(InfrastructureResources.CancelText, ResourceChoice.Decline.GetName());
            Assert.Equal("Plain", ResourceChoice.Plain.GetName());
            Assert.IsAssignableFrom<Image>(ResourceChoice.Accept.GetImage());
            Assert.Null(ResourceChoice.Decline.GetImage());

            var converter = typeof(ResourceChoice).GetTypeConverter();
            Assert.Equal(ResourceChoice.Decline, converter.ConvertFromString(InfrastructureResources.CancelText));
            // Text that matches no resource string converts to Accept, the member with value 0,
            // instead of throwing.
            Assert.Equal(ResourceChoice.Accept, converter.ConvertFromString("unknown"));
        }
    }
}
