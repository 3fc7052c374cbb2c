/*
 * Defines three mail recipient kinds, numbered from 1 rather than 0.
 */
using System.Windows;
using MelvaLia.Properties;

namespace MelvaLia
{
    public enum MailRecipientType
    {
        To = 1,
        CC = 2,
        BCC = 3
    }
}
