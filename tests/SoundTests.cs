using System;
using Core;
using Xunit;

namespace Tests
{
    public class SoundTests
    {
        [Fact]
        public void AnnouncementSoundWithNoFileIsRefusedByTheCallThatAsksForIt()
        {
            // There is no Windows media folder here: the failure comes back to the caller instead
            // of a pool thread, where it ended the program on the first announcement.
            var domain = DataLayerTests.Start();
            domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("played", Sound.Play("AN")));
            Assert.False((bool)domain.GetData("played"));
        }
    }
}
