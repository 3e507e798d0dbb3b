/*
 * Attribute with no data; only whether it is applied carries information.
 */
using System;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    public class UnHideAttribute : Attribute
    {
        public UnHideAttribute()
        {
        }
    }
}
