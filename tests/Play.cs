using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
