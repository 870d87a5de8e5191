/*
 * Benchmarks textured sprite drawing. The constructor loads a PNG from the application directory
 * as a named texture and creates 25 sprites. Each move advances every sprite, and each frame hands
 * the whole list to the driver in a single DrawSprite call with that texture name.
 */
using System.Collections.Generic;
using WMAIO.Graphic;
using WMAIO.WSystem;
using WMAIO.Graphic.Objects;

namespace WMAIOTest
{
    public class textureTest : aTest
    {
        private List<sprite> _list = null;
        private WMAIOdummyObj _dummy = null;
        private int _spriteCount = 25;
        private string _texName = "testTexture";
        private WMAIOPoint[] _dot = null;
        private WMAIOPoint[] _tmpPP = null;

        public textureTest() : base()
        {
            _dummy = new WMAIOdummyObj();
            _dummy.X = 40;
            _dummy.Y = 40;
            _dummy.Width = 100;
            _dummy.Height = 100;
            _dummy.Alpha = 1;
            _info = "Sprite draw test (" + _spriteCount + " sprites)";
            _list = new List<sprite>();
            // This dereferences WMAIOBridge.core.Driver, so a graphics core must already exist
            // when this test is constructed.
            WMAIOBridge.core.Driver.loadTexture(_texName,WMAIOSystem.ApplicationDir + @"\pngtest16rgba.png",30,30);
            _tmpPP = new WMAIOPoint[_spriteCount];
            // Sprites start in their default state. Positions, sizes and steps are randomized only
            // when resetTest calls reset on each sprite.
            for (int a = 0; a < _spriteCount; a++)
                _list.Add(new sprite());

            _dot = new WMAIOPoint[2] { new WMAIOPoint(40, 40, System.Drawing.Color.White), 
                                                new WMAIOPoint(41, 41, System.Drawing.Color.White) };
        }

        public override void doDraw()
        {
            WMAIOBridge.core.Driver.DrawSprite(_texName,_list.ToArray(), WMAIOObjectZero.ozBack);
        }

        public override void move()
        {
            foreach (sprite sp in _list)            
                sp.move();            
        }

        public override void resetTest()
        {
            foreach (sprite sp in _list)
                sp.reset();
        }
    }
}
