using Xunit;

// The tests open forms and answer dialogs through Application.OpenForms: one at a time, so none answers another's.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
