using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Xunit;

namespace Shout.Tests.Resources
{
    public class ResourcesTests
    {
        [Theory]
        [InlineData("MivaTro.Enterprise.Infrastructure")]
        [InlineData("MivaTro.Enterprise.Logging")]
        [InlineData("Renlerix.ChannelBox.Scene")]
        public void EveryNameOfAPartsResourcesDesignerIsInItsResx(string part)
        {
            var resources = Assembly.Load(part).GetType(part + ".Properties.Resources", true);
            var missing = resources.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(p => p.PropertyType != typeof(System.Resources.ResourceManager) && p.PropertyType != typeof(System.Globalization.CultureInfo))
                .Where(p => p.GetValue(null) == null)
                .Select(p => p.Name);
            Assert.Empty(missing);
        }

        [Fact]
        public void FilePickerShowsItsTextBoxAndButtonOnOneRow()
        {
            using (var picker = new FilePickerControl { Width = 300 })
            {
                var textBox = picker.Controls.OfType<TextBox>().Single();
                var button = picker.Controls.OfType<Button>().Single();
                Assert.Equal(textBox.Height, picker.Height);
                Assert.Equal(0, textBox.Top);
                Assert.Equal(0, button.Top);
                Assert.Equal(picker.Width, button.Right);
                Assert.Equal(button.Left, textBox.Right);
            }
        }
    }
}
