/*
 * Holds named tag values of three kinds, text, integer and date, each as a generic name/value
 * pair. Tag<T> keeps the pair in private fields behind public properties. StringTag, IntTag and
 * DateTag fix T and add the matching interface. Tags groups the values into one settable list per
 * kind, and each list starts empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class Tag<T> : BaseJsonMessage, ITag<T>
    {
        private string m_TagName;
        private T m_TagValue;

        public string tagName { get { return m_TagName; } set { m_TagName = value; } }
        public T tagValue { get { return m_TagValue; } set { m_TagValue = value; } }

        /// <summary>
        /// Leaves tagName null and tagValue at default(T) until the setters are used.
        /// </summary>
        public Tag() { }

        public Tag(string name, T value)
        {
            m_TagName = name;
            m_TagValue = value;
        }
    }

    public class StringTag : Tag<string>, IStringTag
    {
        public StringTag(string name, string value) : base(name, value) {}
    }

    public class IntTag : Tag<int>, IIntTag
    {
        public IntTag(string name, int value) : base(name, value) { }
    }

    public class DateTag : Tag<DateTime>, IDateTag
    {
        public DateTag(string name, DateTime value) : base(name, value) { }
    }

    public class Tags : BaseJsonMessage, ITags
    {
        public List<IStringTag> freeTextValues
        {
            get
            {
                return m_FreeTextValues;
            }
            set
            {
                m_FreeTextValues = value;
            }
        }

        public List<IIntTag> numericValues
        {
            get
            {
                return m_NumericValues;
            }
            set
            {
                m_NumericValues = value;
            }
        }

        public List<IDateTag> dateValues
        {
            get
            {
                return m_DateValues;
            }
            set
            {
                m_DateValues = value;
            }
        }

        public void AddTags(ITags moreTags)
        {
            throw new NotImplementedException();
        }

        public object Clone()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each list is built as a typed empty list cast to the interface type, so the result is an
        /// empty List of the interface type that can hold any implementation of that interface.
        /// </summary>
        private List<IStringTag> m_FreeTextValues = new List<StringTag>().Cast<IStringTag>().ToList();
        private List<IIntTag> m_NumericValues = new List<IntTag>().Cast<IIntTag>().ToList();
        private List<IDateTag> m_DateValues = new List<DateTag>().Cast<IDateTag>().ToList();
    }
}
