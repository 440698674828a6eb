/*
 * Starts a main control's root storyboard only after its media elements have opened. A 50 ms
 * DispatcherTimer calls TryStart, which walks the visual tree looking for a Canvas named
 * RootCanvas that holds a RootStoryboard resource, collecting ExtendedMediaElements on the way.
 * Once the storyboard is known and each collected element reports MediaOpened, the storyboard
 * begins and the timer is stopped and dropped.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SilverXFlashSdk.Media;

namespace SilverXFlashSdk
{
    public class SilverXApplication
    {
        private DispatcherTimer mediaOpenWaitTimer;
        private UserControl mainControl;
        private Storyboard rootStoryboard;
        private List<ExtendedMediaElement> mediaElements;

        private SilverXApplication(UserControl mainControl)
        {
            this.mainControl = mainControl;
            this.mediaElements = new List<ExtendedMediaElement>();

            this.mediaOpenWaitTimer = new DispatcherTimer();
            this.mediaOpenWaitTimer.Tick += new EventHandler(mediaOpenWaitTimer_Tick);
            this.mediaOpenWaitTimer.Interval = TimeSpan.FromMilliseconds(50);
            this.mediaOpenWaitTimer.Start();
        }

        /// <summary>
        /// The instance is not returned; the running timer's Tick handler keeps it referenced until
        /// TryStart stops the timer.
        /// </summary>
        public static void Run(UserControl mainControl)
        {
            new SilverXApplication(mainControl);
        }

        private void mediaOpenWaitTimer_Tick(object sender, EventArgs e)
        {
            TryStart();
        }
        private void TryStart()
        {
            // The tree is searched again on each tick until the storyboard is found, which covers
            // ticks that arrive before the control's visual tree is built.
            if (rootStoryboard == null)
            {
                FetchMediaElementsAndRootStoryboard(mainControl);
            }
            if (rootStoryboard != null)
            {
                bool allMediaOpened = true;
                // With no media elements the flag stays true, so the storyboard begins on the
                // first tick that finds it.
                for (int i = 0; i < mediaElements.Count; ++i)
                {
                    if (!mediaElements[i].MediaOpened)
                    {
                        allMediaOpened = false;
                    }
                }
                if (allMediaOpened)
                {
                    rootStoryboard.Begin();
                    // Stopping the timer ends the polling, so Begin is reached only once; the
                    // field is then cleared.
                    if (mediaOpenWaitTimer != null)
                    {
                        mediaOpenWaitTimer.Stop();
                        mediaOpenWaitTimer = null;
                    }
                }
            }
        }
        private void FetchMediaElementsAndRootStoryboard(DependencyObject rootObject)
        {
            int childrenCount = VisualTreeHelper.GetChildrenCount(rootObject);
            for (int i = 0; i < childrenCount; ++i)
            {
                DependencyObject child = VisualTreeHelper.GetChild(rootObject, i);
                // Only canvases are checked for the storyboard, and only until one is found; media
                // elements are still collected from the whole tree.
                if (rootStoryboard == null)
                {
                    Canvas canvas = child as Canvas;
                    if (canvas != null)
                    {
                        if (canvas.Name != null && canvas.Name == "RootCanvas")
                        {
                            // A RootCanvas without a Storyboard under that key yields null, so the
                            // search continues with later canvases.
                            rootStoryboard = canvas.Resources["RootStoryboard"] as Storyboard;
                        }
                    }
                }
                ExtendedMediaElement extendedMediaElement = child as ExtendedMediaElement;
                if (extendedMediaElement != null)
                {
                    mediaElements.Add(extendedMediaElement);
                }
                FetchMediaElementsAndRootStoryboard(child);
            }
        }
    }
}
