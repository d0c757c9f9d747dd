/*
 * Declares disposable callbacks for visiting a class's fields through reflection: one per field
 * kind, each given the field's FieldInfo, placed between StartClassProcessing and
 * FinishClassProcessing hooks that frame a class.
 */
using System;
using System.Reflection;

namespace MineSched.Util.Scripting
{
    public interface IClassAnalyser : IDisposable
    {
        void StartClassProcessing();

        void ProcessBooleanField(FieldInfo fieldInfo);
        void ProcessIntegerField(FieldInfo fieldInfo);
        void ProcessDoubleField(FieldInfo fieldInfo);
        void ProcessStringField(FieldInfo fieldInfo);
        void ProcessDateTimeField(FieldInfo fieldInfo);
        void ProcessListField(FieldInfo fieldInfo);
        void ProcessDictionaryField(FieldInfo fieldInfo);
        void ProcessObjectField(FieldInfo fieldInfo);

        void ProcessEnumField(FieldInfo fieldInfo);

        void FinishClassProcessing();

    }
}
