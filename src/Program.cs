/*
 * Starts the application by running the test form's message loop.
 */
using System;
using System.Windows.Forms;

namespace WMAIOTest
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            Application.Run(new test());
        }
    }
}
