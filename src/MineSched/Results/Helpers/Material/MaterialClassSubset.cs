namespace MineSched.Results.Helpers.Material {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Tables.Reading;
    using Types.MaterialTypes;

    public class MaterialClassSubset : IEnumerable<MaterialClass> {
        private readonly IMaterialTableReader family;
        private readonly bool[] included;

        public MaterialClassSubset(IMaterialTableReader family, bool includeAll) {
            this.family = family;
            included = new bool[family.MaterialClasses.Length];
            if (includeAll)
                for (var i = 0; i < included.Length; i++)
                    included[i] = true;
        }

        public MaterialClassSubset(IMaterialTableReader family, IEnumerable<MaterialClass> materials) {
            this.family = family;
            included = new bool[family.MaterialClasses.Length];
            foreach (var mc in materials)
                included[mc.MaterialTableIndex] = true;
        }

        public bool this[MaterialClass materialClass] => included[materialClass.MaterialTableIndex];

        internal bool this[int index] => included[index];

        public IEnumerable<MaterialClass> Classes {
            get {
                var mcs = family.MaterialClasses;
                for (var i = 0; i < included.Length; i++)
                    if (included[i])
                        yield return mcs[i];
            }
        }

        public IMaterialTableReader Family => family;

        public bool Contains(MaterialClass material) => included[material.MaterialTableIndex];

        public bool Any() {
            for (var i = 0; i < included.Length; i++)
                if (included[i])
                    return true;
            return false;
        }

        public bool All() {
            for (var i = 0; i < included.Length; i++)
                if (!included[i])
                    return false;
            return true;
        }

        public static MaterialClassSubset Union(MaterialClassSubset x, MaterialClassSubset y) {
            var result = new MaterialClassSubset(x.family, false);
            for (var i = 0; i < result.included.Length; i++)
                result.included[i] = x.included[i] || y.included[i];
            return result;
        }
        public static MaterialClassSubset Union(MaterialClassSubset x, MaterialClass y) {
            var result = x.Clone();
            result.included[y.MaterialTableIndex] = true;
            return result;
        }

        public static MaterialClassSubset Except(MaterialClassSubset x, MaterialClassSubset y) {
            var result = new MaterialClassSubset(x.family, false);
            for (var i = 0; i < result.included.Length; i++)
                result.included[i] = x.included[i] && !y.included[i];
            return result;
        }
        public static MaterialClassSubset Except(MaterialClassSubset x, MaterialClass y) {
            var result = x.Clone();
            result.included[y.MaterialTableIndex] = false;
            return result;
        }
        public static MaterialClassSubset Except(MaterialClassSubset x, IEnumerable<MaterialClass> ySequence) => Except(x, x.family.MaterialSubset(ySequence));

        public static MaterialClassSubset EitherButNotBoth(MaterialClassSubset x, MaterialClassSubset y) {
            var result = new MaterialClassSubset(x.family, false);
            for (var i = 0; i < result.included.Length; i++)
                result.included[i] = (x.included[i] || y.included[i]) && (x.included[i] != y.included[i]);
            return result;
        }

        private MaterialClassSubset Clone() {
            var newSubset = new MaterialClassSubset(family, false);
            for (var i = 0; i < newSubset.included.Length; i++)
                newSubset.included[i] = included[i];
            return newSubset;
        }

        public override bool Equals(object obj) {
            if (obj == null || GetType() != obj.GetType()) {
                return false;
            }

            return Equals(this, (MaterialClassSubset)obj);
        }

        public override int GetHashCode() {
            var upperLimit = Math.Min(included.Length, 31);
            var hc = 0;
            for (var i = 0; i < upperLimit; i++)
                hc += (included[i] ? 1 : 0) << i;
            return hc;
        }

        public static bool Equals(MaterialClassSubset x, MaterialClassSubset y) {
            if (ReferenceEquals(x, y))
                return true;
            if (ReferenceEquals(x, null))
                return !y.Classes.Any();
            if (ReferenceEquals(y, null))
                return !x.Classes.Any();

            for (var i = 0; i < x.included.Length; i++)
                if (x.included[i] != y.included[i])
                    return false;
            return true;
        }

        public static MaterialClassSubset Intersect(MaterialClassSubset x, MaterialClassSubset y) {
            var result = new MaterialClassSubset(x.family, false);
            for (var i = 0; i < result.included.Length; i++)
                result.included[i] = x.included[i] && y.included[i];
            return result;
        }
        public static MaterialClassSubset Intersect(MaterialClassSubset x, IEnumerable<MaterialClass> ySequence) => Intersect(x, x.family.MaterialSubset(ySequence));

        public static MaterialClassSubset Subtract(MaterialClassSubset x, MaterialClassSubset y) {
            var result = new MaterialClassSubset(x.family, false);
            for (var i = 0; i < result.included.Length; i++)
                result.included[i] = x.included[i] && !y.included[i];
            return result;
        }
        public static MaterialClassSubset Subtract(MaterialClassSubset x, MaterialClass y) {
            var result = new MaterialClassSubset(x.family, false);
            for (var i = 0; i < result.included.Length; i++)
                result.included[i] = x.included[i];
            result.included[y.MaterialTableIndex] = false;
            return result;
        }

        public static MaterialClassSubset operator +(MaterialClassSubset x, MaterialClassSubset y) => Union(x, y);
        public static MaterialClassSubset operator +(MaterialClassSubset x, MaterialClass y) => Union(x, y);

        public static MaterialClassSubset operator -(MaterialClassSubset x, MaterialClassSubset y) => Subtract(x, y);
        public static MaterialClassSubset operator -(MaterialClassSubset x, MaterialClass y) => Subtract(x, y);

        public static MaterialClassSubset operator ^(MaterialClassSubset x, MaterialClassSubset y) => Intersect(x, y);
        public static MaterialClassSubset operator ^(MaterialClassSubset x, IEnumerable<MaterialClass> y) => Intersect(x, x.Family.MaterialSubset(y));

        public static bool operator ==(MaterialClassSubset x, MaterialClassSubset y) => Equals(x, y);
        public static bool operator !=(MaterialClassSubset x, MaterialClassSubset y) => !Equals(x, y);

        public IEnumerator<MaterialClass> GetEnumerator() => Classes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Classes.GetEnumerator();

        public override string ToString() => $"{{MaterialClassSubset:{string.Join(",", Classes.Select(mc => mc.Name).ToArray())}}}";
    }
}
