/*
 * Holds one cutoff rule's settings, stored as plain properties. A location filter chooses where
 * the rule applies. A model value and material class are paired with a grade attribute whose value
 * lies between MinValue and MaxValue. Up to two attribute/operator/value constraints and an
 * optional constraint file narrow the rule further. An optional effective date is kept as a
 * nullable DateTime and also exposed as text, so the rule can be edited and stored as a string.
 */
using System;
using MineSched.Util;

namespace MineSched.Model
{
    [Serializable]
    public class CutoffDefinition
        : OptionalEntity
    {
        private ItemFilter locationsWildcard;
        private string modelValue;
        private string materialClass;
        private string gradeAttrName;
        private decimal minValue;
        private decimal maxValue;
        /// <summary>
        /// The two constraints are each a triplet of attribute name, operator and value, all held
        /// as unchecked strings.
        /// </summary>
        private string constrainingAttrName1;
        private string constrainingOperator1;
        private string constrainingValue1;
        private string constrainingAttrName2;
        private string constrainingOperator2;
        private string constrainingValue2;
        private string additionalConstraintFile;

        #region public properties

        public ItemFilter LocationsWildcard
        {
            // A null field reads as FilterHelper.All, so a definition with no filter applies to
            // every location.
            get { return locationsWildcard ?? FilterHelper.All; }
            set { locationsWildcard = value; }
        }

        public string ModelValue
        {
            get { return modelValue; }
            set { modelValue = value; }
        }

        public string MaterialClass
        {
            get { return materialClass; }
            set { materialClass = value; }
        }

        public string GradeAttrName
        {
            get { return gradeAttrName; }
            set { gradeAttrName = value; }
        }

        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        public DateTime? EffectiveDateValue { get; set; }
        /// <summary>
        /// Text form of EffectiveDateValue: empty when no date is set, otherwise "date " followed
        /// by day/month/year with no zero padding. A single-digit day or month gives one digit and
        /// a four-digit year gives four.
        /// </summary>
        public string EffectiveDate
        {
            get
            {
                if (!EffectiveDateValue.HasValue)
                {
                    return string.Empty;
                }
                else
                {
                    return string.Format("date {0}/{1}/{2}",
                        EffectiveDateValue.Value.Day,
                        EffectiveDateValue.Value.Month,
                        EffectiveDateValue.Value.Year);
                }
            }
            set
            {
                // The last format reads the getter's own text, with its "date " prefix.
                DateTime date = DateTimeHelper.ToDateTime(value, "d/M/YYYY", "dd/M/YYYY", "d/MM/YYYY", "'date 'd/M/YYYY");
                // Any parse result not later than DateTime.MinValue is taken as no date, so text
                // that yields no date clears EffectiveDateValue instead of storing MinValue.
                if (date > DateTime.MinValue)
                {
                    EffectiveDateValue = date;
                }
                else
                {
                    EffectiveDateValue = null;
                }                
            }
        }

        public string ConstrainingAttrName1
        {
            get { return constrainingAttrName1; }
            set { constrainingAttrName1 = value; }
        }

        public string ConstrainingOperator1
        {
            get { return constrainingOperator1; }
            set { constrainingOperator1 = value; }
        }

        public string ConstrainingValue1
        {
            get { return constrainingValue1; }
            set { constrainingValue1 = value; }
        }

        public string ConstrainingAttrName2
        {
            get { return constrainingAttrName2; }
            set { constrainingAttrName2 = value; }
        }

        public string ConstrainingOperator2
        {
            get { return constrainingOperator2; }
            set { constrainingOperator2 = value; }
        }

        public string ConstrainingValue2
        {
            get { return constrainingValue2; }
            set { constrainingValue2 = value; }
        }

        public String AdditionalConstraintFile
        {
            get { return additionalConstraintFile; }
            set { additionalConstraintFile = value; }
        }
        #endregion
    }
}
