// The host's part: it creates each node with Create(NodeContext) and calls Update once a frame.
using System;
using System.Reactive.Linq;
using _VL_IO_Midi_.IO.Midi;
using Sanford.Multimedia.Midi;
using VL.Core;

var context = NodeContext.CurrentRoot;
var application = VL_IO_MidiApplication_P.Create(context);
var noteOut = NoteOut_P.Create(context);
var controllerOut = ControllerOut_P.Create(context);
var monitor = Monitor_P.Create(context);
IObservable<IMidiMessage> input = null;
var shown = "";

for (var frame = 0; frame < 40; frame++)
{
    application = application.Update();
    // True for frames 5 to 14 of every 20: frame 7 gives 7 % 20 = 7, so the note plays; frame 17
    // gives 17, so it stops.
    var play = frame % 20 >= 5 && frame % 20 < 15;
    // Integer division steps the value once every ten frames: frames 0–9 give 0, 10–19 give 0.25,
    // 20–29 give 0.5 and 30–39 give 0.75.
    var value = frame / 10 * 0.25f;
    noteOut = noteOut.Update(play, 60, 0.8f, 0, out var notes);
    controllerOut = controllerOut.Update(value, 0, 7, false, true, out var controllers);
    // The merge is built only in the first frame, so later frames hand the monitor the same stream
    // object.
    input ??= Observable.Merge<IMidiMessage>(notes, controllers);
    monitor = monitor.Update(input, out var channel, out var common, out var realtime, out var sysEx);
    var text = $"{channel} | {common} | {realtime} | {sysEx}";
    // Prints only when the text of the four outputs changes; the assignment inside the
    // interpolation records what was printed.
    if (text != shown)
        Console.WriteLine($"frame {frame}: {shown = text}");
}
