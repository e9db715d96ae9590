#!/usr/bin/env bash
# Builds everything in the build (DraveTor.slnx) and runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build DraveTor.slnx -nologo -v q -clp:ErrorsOnly
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
# Cooperative thread suspension: with the default, the embedded Firebird engine can spin forever on
# detach (errno left at EINTR by the GC signals).
export MONO_THREADS_SUSPEND=coop
set +e
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" build/DraveTor.Tests/Debug/DraveTor.Tests.dll -parallel none -noshadow -verbose > build/test-output.txt 2>&1 &
run=$!
tail -n +1 -f --pid=$run build/test-output.txt &
# The embedded Firebird engine (the version 1 import) can also spin forever when Mono detaches its pooled
# connections as the process exits: once the summary is written, the runner is given a minute to end.
# Mono can also spin unloading the tests' application domain once the last test has finished, before the summary:
# a minute after "Finished:" without a summary, the tests' own lines are counted instead.
finished=0
while kill -0 $run 2>/dev/null && ! grep -q 'Total: [0-9]*, Errors' build/test-output.txt && [ $finished -lt 60 ]; do
  grep -q '^  Finished: ' build/test-output.txt && finished=$((finished + 1))
  sleep 1
done
for _ in $(seq 60); do kill -0 $run 2>/dev/null || break; sleep 1; done
pkill -9 -P $run -f xunit.console
wait $run
rc=$?
sleep 1
set -e
# From here on, grep exits 1 when it finds none: each count is taken with || true.
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' build/test-output.txt | tail -1 || true)
if [ -n "$summary" ]; then
  read -r total errors failed skipped <<<"$(echo "$summary" | tr -cd '0-9 ' | tr -s ' ')"
  echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
  [ $((failed + errors)) -eq 0 ] && rc=0 || rc=1
elif grep -q '^  Finished: ' build/test-output.txt; then
  total=$(grep -c ' \[FINISHED\] ' build/test-output.txt || true)
  failed=$(grep -c ' \[FAIL\]$' build/test-output.txt || true)
  skipped=$(grep -c ' \[SKIP\]$' build/test-output.txt || true)
  echo "the runner did not end after its last test; counted from its log:"
  echo "$((total - failed - skipped)) passed, $failed failed, $skipped skipped"
  [ "$failed" -eq 0 ] && [ "$total" -gt 0 ] && rc=0 || rc=1
else
  echo "the runner ended before its last test (a test ended the process)"
  rc=1
fi
# The failed tests again, last, with the first lines of their messages: a log's tail then names them.
grep -A2 ' \[FAIL\]$' build/test-output.txt || true
exit "$rc"
