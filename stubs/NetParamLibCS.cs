// Stand-in for the maker's parameter library: a small working store of the parameters that the
// stand-in server defines, with their listeners, and the active translator.
using System;
using System.Collections.Generic;
using ZalrevelUtil;

namespace NetParamLibCS
{
    public enum ParameterType
    {
        Local
    }

    public class ParameterDocEvent
    {
        private EventHandler eventListeners;

        public void AddEventListener(EventHandler listener)
        {
            eventListeners += listener;
        }

        public void TriggerEvent(object sender, EventArgs args)
        {
            eventListeners?.Invoke(sender, args);
        }
    }

    public class ParameterDocValue<T>
    {
        private T value;
        private EventHandler valueListeners;

        public T paramValue
        {
            get { return value; }
            set
            {
                if (!EqualityComparer<T>.Default.Equals(this.value, value))
                {
                    this.value = value;
                    valueListeners?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public void AddValueListener(EventHandler listener)
        {
            valueListeners += listener;
        }
    }

    public class ParameterMaker
    {
        private static readonly ParameterMaker instance = new ParameterMaker();

        // The stand-in server's table: each parameter it defines, made as its kind.
        private static readonly Dictionary<string, Func<object>> serverParameters = new Dictionary<string, Func<object>>
        {
            { "SAPS_layoutListChanged", () => new ParameterDocEvent() },
            { "SAPS_layoutListChangedOnServer", () => new ParameterDocEvent() },
            { "PM_actualLayoutIndex", () => new ParameterDocValue<int>() },
            { "LinkboxExecutionMode", () => new ParameterDocValue<int>() },
            { "SAPS_debriefFilesReady", () => new ParameterDocEvent() },
            { "SAPS_AVS2ServerName", () => new ParameterDocValue<string>() },
            { "Session Ready For Start", () => new ParameterDocEvent() }
        };

        private readonly Dictionary<(string, string), object> parameters = new Dictionary<(string, string), object>();

        public static ParameterMaker sGet()
        {
            return instance;
        }

        public object createServerMirrorParameter(string listName, string name, ParameterType type)
        {
            if (!parameters.TryGetValue((listName, name), out var parameter))
            {
                if (!serverParameters.TryGetValue(name, out var make))
                {
                    throw new ArgumentException("The server defines no parameter " + name, nameof(name));
                }
                parameter = make();
                parameters[(listName, name)] = parameter;
            }
            return parameter;
        }

        // The mirror parameters are the server's: there is nothing local to save.
        public void SaveParameterLists()
        {
        }
    }

    public static class CultureConverter
    {
        public static ZalrevelTranslator ActiveTranslator { get; set; }
    }
}
