/*
 * Rotates through a list of tests, giving each twenty seconds. move starts a timer on its first
 * call after a switch. When the time runs out, it advances to the next test, wrapping to the
 * first, and resets that test. It then forwards move and draw to the current test.
 */
using System;
using System.Collections.Generic;
using WMAIO.Graphic;
using WMAIO.Graphic.Objects;
using WMAIO.WSystem;

namespace WMAIOTest
{
    public class testRunner : WMAIOGraphicObject 
    {
        private List<aTest> _testList = null;
        private aTest _currentTest = null;
        private int _startTicks = 0;
        private int _testingTime = 20000;

        public void addTest(aTest test)
        {
            _testList.Add(test);
            // The first test added becomes current, and later ones only extend the rotation. draw
            // and move need at least one addTest call first.
            if (_currentTest == null)
                _currentTest = _testList[0];
        }

        public testRunner() : base()
        {
            Visible = true;
            WMAIOBridge.core.FpsUseLimiter = false;
            _testList = new List<aTest>();
            
        }

        public override void draw()
        {
            _currentTest.draw();
        }

        private void setNextTest()
        {
            // LastIndexOf finds the current test's position. For example, with two tests, index 1
            // becomes 2, which wraps to 0.
            int i = _testList.LastIndexOf(_currentTest);
            i++;
            if (i >= _testList.Count) i = 0;
            _currentTest = _testList[i];
        }

        public override void move()
        {
            if (_startTicks == 0)
            {
                _startTicks = Environment.TickCount;
            }
            if (Environment.TickCount > _startTicks + _testingTime)
            {
                _startTicks = 0;
                setNextTest();
                _currentTest.resetTest();
            }
            _currentTest.move();
        }

        public override void moveDrag()
        {
        }

        public override bool makeSelected(int x, int y)
        {
            return false;
        }

        public override void Dispose()
        {
            foreach (WMAIOGraphicObject obj in _testList)
                obj.Dispose();
        }
    }
}
