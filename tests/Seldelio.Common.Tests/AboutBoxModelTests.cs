/*
 * Checks that CommonAboutBoxModel raises PropertyChanged once per property set, in the order set,
 * and that ToString writes the application name, its details, then each component's message and
 * detail, each followed by a newline.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Seldelio.Common.Tests
{
    public class AboutBoxModelTests
    {
        [Fact]
        public void ToStringGivesNameDetailsThenEachComponent()
        {
            CommonAboutBoxModel model = new CommonAboutBoxModel();
            List<string> changed = new List<string>();
            model.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            model.ApplicationName = "Drive Tool";
            model.ApplicationDetails = "Version 2";
            model.Components = new List<stringPair>
            {
                new stringPair { Message = "Motors", Detail = "1.0" },
                new stringPair { Message = "Trace", Detail = "1.1" },
            };

            // Each of the three setters must raise exactly one notification named after its own
            // property.
            Assert.Equal(new[] { "ApplicationName", "ApplicationDetails", "Components" }, changed);
            string newLine = Environment.NewLine;
            Assert.Equal("Drive Tool" + newLine + "Version 2" + newLine + "Motors" + newLine + "1.0" + newLine + "Trace" + newLine + "1.1" + newLine, model.ToString());
        }
    }
}
