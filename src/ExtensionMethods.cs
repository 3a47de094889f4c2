/*
 * Adds helpers for WPF elements and for lists of Adobe app details. They force a pending render,
 * set a label's text colour, and pick the version of the current Adobe install.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using libServerInfo.Collectors;

namespace ServerInfo
{
    static class ExtensionMethods
    {
        private static Action EmptyDelegate = delegate() { };
        /// <summary>
        /// Synchronously invokes a no-op at Render priority, so the call returns only after queued
        /// dispatcher work at that priority or higher, including pending layout and rendering, has
        /// run.
        /// </summary>
        internal static void Refresh(this UIElement uiElement)
        {
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }

        internal static void fontColor(this Label myLabel, Color myColor)
        {
            myLabel.Foreground = new SolidColorBrush(myColor);
        }

        /// <summary>
        /// Returns the FileVer of the last entry flagged CurrentVersion, or null if that entry has
        /// none. With no flagged entry, or an empty list, it returns new Version(), which is 0.0.
        /// </summary>
        internal static Version getAdobeVersion(this List<adobeAppDetails> lstApp)
        {
            Version _ver = new Version();
            if (lstApp.Count > 0)
            {
                foreach (adobeAppDetails _aad in lstApp)
                {
                    if (_aad.CurrentVersion)
                    {
                        if(_aad.FileVer != null)
                        {
                            _ver = _aad.FileVer;
                        }
                        else
                        {
                            _ver = null;
                        }
                    }
                }
            }
            return _ver;
        }
    }
} 
