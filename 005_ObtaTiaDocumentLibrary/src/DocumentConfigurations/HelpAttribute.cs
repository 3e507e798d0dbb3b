/*
 * Attribute storing one help topic string, set by its only constructor.
 */
using System;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    public class HelpAttribute : Attribute
    {
        public string Topic;
        public HelpAttribute(string topic)
        {
         	this.Topic = topic;
        }
    }
}
