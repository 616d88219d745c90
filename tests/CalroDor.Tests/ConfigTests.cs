using System.IO;
using System.Windows.Forms;
using CalroDor;
using Xunit;

namespace CalroDor.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void StartShowsAllControls()
        {
            File.Delete(Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "form1.ini"));
            using (Form1 form1 = new Form1())
            {
                form1.Show();
                Application.DoEvents();
                Assert.Equal(32, form1.trainControlArray.Length);
                Assert.True(form1.trainControlArray[31].Visible);
                Assert.Equal(1360, form1.Size.Width);
            }
        }
    }
}
