/*
 * Describes one calendar entry: an ID, a free Tag object, start and end times, a title and three
 * drawing colors. It also holds internal layout state (Lane, Span, OverlappingIds) that code in
 * this assembly reads and writes. Setting Title, StartDate or EndDate calls a matching protected
 * virtual hook that does nothing here, so a subclass can react to each change. Nothing ties
 * EndDate to StartDate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace JobTrackingControls.Calendar
{
    public class TimeEntryView
    {
        private int _id;
        private object _tag;

        private DateTime _startDate;
        private DateTime _endDate;

        private int _lane;

        private List<int> _overlappingIds;

        private Color _color = Color.White;
        private Color _textColor = Color.Black;
        private Color _borderColor = Color.Blue;

        private string _title = "";

        /// <summary>
        /// Starts at 1, so a new entry has its day column to itself until layout changes it.
        /// </summary>
        private int _span = 1;

        public TimeEntryView()
        {
            // These run after the field initializers, so they decide the starting Color,
            // BorderColor and Title. TextColor gets its default only from its initializer.
            _color = Color.White;
            _borderColor = Color.Blue;
            _title = "";

            _overlappingIds = new List<int>();
        }
        /// <summary>
        /// Matches the empty starting title, so the designer treats an empty Title as unchanged and
        /// does not serialize it.
        /// </summary>
        [DefaultValue("")]
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnTitleChanged();
            }
        }
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                // The field is stored before the hook runs, so an override of OnStartDateChanged
                // already sees the new value.
                _startDate = value;
                OnStartDateChanged();
            }
        }
        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                OnEndDateChanged();
            }
        }
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        internal int Lane
        {
            get { return _lane; }
            set { _lane = value; }
        }
        internal int Span
        {
            get { return _span; }
            set { _span = value; }
        }
        internal List<int> OverlappingIds
        {
            get { return _overlappingIds; }
            set { _overlappingIds = value; }
        }

        /// <summary>
        /// Raises when the property EndDate Changed value.
        /// </summary>
        protected virtual void OnEndDateChanged()
        { }

        /// <summary>
        /// Raises when the property StartDate Changed value.
        /// </summary>
        protected virtual void OnStartDateChanged()
        { }

        /// <summary>
        /// Called on every Title assignment, even when the value is unchanged; it is empty here,
        /// like the two date hooks.
        /// </summary>
        protected virtual void OnTitleChanged()
        { }
    }
}
