/*
 * Hosts one MediaElement inside a presenter and drives it from two dependency properties. Setting
 * Source reloads the inner element through LoadNewMedia, which marks the media as not opened.
 * Setting PlaybackState calls Play, Stop or Pause at once when the media is open, and otherwise
 * only records that a state is pending. The MediaOpened handler switches the element to manual
 * control and applies the current state, and SilverXApplication reads the public MediaOpened flag
 * to wait until every element has loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SilverXFlashSdk.Media
{
    public enum PlaybackState
    {
        Playing,
        Stopped,
        Paused
    }

    public class ExtendedMediaElement : ContentPresenter
    {
        /// <summary>
        /// Created once in the constructor and never replaced; each new source is assigned to this
        /// same element.
        /// </summary>
        private MediaElement mediaElement;

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(Uri), typeof(ExtendedMediaElement),
                new PropertyMetadata(null, OnSourceChanged));
        /// <summary>
        /// The Stopped default never raises the callback, but LoadNewMedia still causes the current
        /// state to be applied on open. So media loaded without an explicit state gets a Stop call.
        /// </summary>
        public static readonly DependencyProperty PlaybackStateProperty =
            DependencyProperty.Register("PlaybackState", typeof(PlaybackState), typeof(ExtendedMediaElement),
                new PropertyMetadata(PlaybackState.Stopped, OnPlaybackStateChanged));
        
        /// <summary>
        /// Set when a state change arrives before the media opened or a new media is loaded; it is
        /// never cleared, so later opens also reapply the current state.
        /// </summary>
        private bool needApplyPlayingState = false;
        private bool mediaOpened = false;

        public ExtendedMediaElement()
        {
            mediaElement = new MediaElement();
            mediaElement.MediaOpened += new RoutedEventHandler(mediaElement_MediaOpened);
            mediaElement.Volume = 1;
            // Stop loads the media without starting it. The open handler later switches to Manual
            // because Play, Pause and Stop only control playback under manual behaviour.
            mediaElement.LoadedBehavior = MediaState.Stop;
            Content = mediaElement;
        }

        /// <summary>
        /// Clears the opened flag first so state changes made before the new source opens are
        /// deferred rather than sent to a media not yet loaded, and the current state is applied
        /// when it opens.
        /// </summary>
        public void LoadNewMedia(Uri source)
        {
            mediaOpened = false;
            needApplyPlayingState = true;
            mediaElement.Source = source;
        }

        public bool MediaOpened
        {
            get { return mediaOpened; }
        }
        public MediaElement InnerMediaElement
        {
            get { return mediaElement; }
        }

        public Uri Source
        {
            get { return (Uri)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
        public PlaybackState PlaybackState
        {
            get { return (PlaybackState)GetValue(PlaybackStateProperty); }
            set { SetValue(PlaybackStateProperty, value); }
        }

        #region Internals

        private void mediaElement_MediaOpened(object sender, RoutedEventArgs e)
        {
            this.mediaOpened = true;
            mediaElement.LoadedBehavior = MediaState.Manual;
            // Example: if PlaybackState was set to Playing before the file opened, the flag is
            // set, so Play runs here.
            if(needApplyPlayingState)
            {
                ApplyPlayingState();
            }
        }
        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExtendedMediaElement extendedMediaElement = d as ExtendedMediaElement;
            Uri source = e.NewValue as Uri;
            // A null new value is passed on unchanged, which clears the inner element's source and
            // leaves the opened flag false.
            extendedMediaElement.LoadNewMedia(source);
        }
        private static void OnPlaybackStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExtendedMediaElement extendedMediaElement = d as ExtendedMediaElement;
            // Before the first open, or after a reload, the call is only recorded. The open
            // handler reads PlaybackState itself, so only the latest value set is applied.
            if (extendedMediaElement.MediaOpened)
            {
                extendedMediaElement.ApplyPlayingState();
            }
            else
            {
                extendedMediaElement.DelayedApplyPlayingState();
            }
        }
        private void ApplyPlayingState()
        {
            if (PlaybackState == PlaybackState.Playing)
            {
                mediaElement.Play();
            }
            else if (PlaybackState == PlaybackState.Stopped)
            {
                mediaElement.Stop();
            }
            else if (PlaybackState == PlaybackState.Paused)
            {
                mediaElement.Pause();
            }
        }
        private void DelayedApplyPlayingState()
        {
            needApplyPlayingState = true;
        }

        #endregion
    }
}
