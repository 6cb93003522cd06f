// Small working replacement of the ScenarioFlow add-on (namespace ScenarioFlow): the command and
// decoder attributes, ScenarioBookPublisher, which turns a script's text into a ScenarioBook of
// labels and decoded commands, and ScenarioBookReader, which runs the opened label each time the
// next-notifier signals. Script format: SCENARIO_FORMAT.md (README).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Cysharp.Threading.Tasks;
using ScenarioFlow.Scripts;
using ScenarioFlow.Tasks;
using UnityEngine;

namespace ScenarioFlow
{
    /// <summary>Marks a class whose command and decoder methods a publisher collects.</summary>
    public interface IReflectable { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string commandName) { CommandName = commandName; }
        public string CommandName { get; }
    }

    /// <summary>A method taking one string and returning the value of its return type.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class DecoderMethodAttribute : Attribute { }

    public interface IScenarioBookReader
    {
        UniTask ReadAsync(ScenarioBook scenarioBook, CancellationToken cancellationToken);
    }

    public interface ILabelOpener
    {
        void OpenLabel(string label);
    }

    /// <summary>A published script: each label with its commands, arguments already decoded.</summary>
    public class ScenarioBook
    {
        internal readonly Dictionary<string, List<ScenarioCommand>> labels = new Dictionary<string, List<ScenarioCommand>>();
    }

    internal sealed class ScenarioCommand
    {
        public object target;
        public MethodInfo method;
        public object[] arguments;
    }

    public class ScenarioBookPublisher
    {
        readonly Dictionary<string, (object target, MethodInfo method)> commands = new Dictionary<string, (object, MethodInfo)>();
        readonly Dictionary<Type, (object target, MethodInfo method)> decoders = new Dictionary<Type, (object, MethodInfo)>();

        public ScenarioBookPublisher(IReflectable[] reflectables)
        {
            foreach (var reflectable in reflectables)
                foreach (var method in reflectable.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
                {
                    var command = method.GetCustomAttribute<CommandMethodAttribute>();
                    if (command != null) commands[command.CommandName] = (reflectable, method);
                    if (method.GetCustomAttribute<DecoderMethodAttribute>() != null) decoders[method.ReturnType] = (reflectable, method);
                }
        }

        /// <summary>Parses and decodes the whole script; a bad line throws FormatException with its number.</summary>
        public ScenarioBook Publish(ScenarioScript scenarioScript)
        {
            var book = new ScenarioBook();
            List<ScenarioCommand> label = null;
            string[] lines = scenarioScript.text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0) continue;
                try
                {
                    if (line[0] == '#') book.labels.Add(line.Substring(1), label = new List<ScenarioCommand>());
                    else if (label == null) throw new FormatException("command before the first label");
                    else label.Add(ParseCommand(line));
                }
                catch (Exception e)
                {
                    throw new FormatException($"{scenarioScript.name} line {i + 1}: {e.Message}", e);
                }
            }
            return book;
        }

        ScenarioCommand ParseCommand(string line)
        {
            var words = SplitWords(line);
            if (!commands.TryGetValue(words[0], out var command)) throw new FormatException($"unknown command '{words[0]}'");
            var parameters = command.method.GetParameters();
            if (words.Count - 1 != parameters.Length)
                throw new FormatException($"'{words[0]}' takes {parameters.Length} arguments, not {words.Count - 1}");
            var arguments = new object[parameters.Length];
            for (int k = 0; k < parameters.Length; k++)
            {
                if (!decoders.TryGetValue(parameters[k].ParameterType, out var decoder))
                    throw new FormatException($"no decoder for {parameters[k].ParameterType.Name}");
                arguments[k] = decoder.method.Invoke(decoder.target, BindingFlags.DoNotWrapExceptions, null, new object[] { words[k + 1] }, null);
            }
            return new ScenarioCommand { target = command.target, method = command.method, arguments = arguments };
        }

        /// <summary>Words split on white space; "{...}" is one word (braces removed), spaces and all.</summary>
        static List<string> SplitWords(string line)
        {
            var words = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i]))
                {
                    i++;
                    continue;
                }
                int end;
                if (line[i] == '{')
                {
                    end = line.IndexOf('}', i);
                    if (end < 0) throw new FormatException("'{' without '}'");
                    words.Add(line.Substring(i + 1, end - i - 1));
                    i = end + 1;
                }
                else
                {
                    end = i;
                    while (end < line.Length && !char.IsWhiteSpace(line[end])) end++;
                    words.Add(line.Substring(i, end - i));
                    i = end;
                }
            }
            return words;
        }
    }

    /// <summary>
    /// Waits for a signal of the next-notifier, then runs the label opened last, command by command
    /// (an async command is awaited, a void one returns at once), then waits for the next signal.
    /// The signal is consumed only there, so a running line never takes the next label's signal.
    /// A label the book lacks logs an error and runs nothing. Stops when the executor is disposed or
    /// the ReadAsync token is cancelled.
    /// </summary>
    public class ScenarioBookReader : IScenarioBookReader, ILabelOpener
    {
        readonly ScenarioTaskExecutor scenarioTaskExecutor;
        string openedLabel;

        public ScenarioBookReader(ScenarioTaskExecutor scenarioTaskExecutor)
        {
            this.scenarioTaskExecutor = scenarioTaskExecutor;
        }

        public void OpenLabel(string label) => openedLabel = label;

        public async UniTask ReadAsync(ScenarioBook scenarioBook, CancellationToken cancellationToken)
        {
            using var stop = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, scenarioTaskExecutor.Token);
            while (true)
            {
                await scenarioTaskExecutor.WaitNextAsync(stop.Token);
                if (!scenarioBook.labels.TryGetValue(openedLabel, out var commands))
                {
                    Debug.LogError($"Label '{openedLabel}' is not in the scenario book.");
                    continue;
                }
                foreach (var command in commands) await scenarioTaskExecutor.ExecuteAsync(command, stop.Token);
            }
        }
    }
}
