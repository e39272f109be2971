/*
 * ProfileEntry records a colour and the AppMain.stopwatch tick count at the moment it is built.
 * The Profiler constructor, BeginBlock and Render have empty bodies, so calling them has no
 * effect.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Thrustr
{
    public class Profiler
    {
        public class ProfileEntry
        {
            public ProfileEntry(ProfileColor color)
            {
                m_color = color;
                m_startTicks = AppMain.stopwatch.ElapsedTicks;
            }

            public ProfileColor m_color;
            public long m_startTicks;
        }

        public Profiler(GraphicsContextAlpha gl)
        {
        }


        public void BeginBlock(ProfileColor color)
        {
        }

        public void Render(GraphicsContextAlpha gl)
        {
        }

    }
}
