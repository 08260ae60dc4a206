#!/bin/bash
# Builds the installer and runs it in Mono's installutil on a <base> laid out with small archives.
cd "$(dirname "$0")/.." && p=src/CSharp_HowDoISamples/HowDoI.InstallSamples
dotnet build -v q "$p" >/dev/null || exit 1
names=("CSharp HowDoISamples" "CSharp HowDoISamples.Web" "VB HowDoISamples" "VB HowDoISamples.Web")
pass=0 fail=0 t=$(mktemp -d)
trap 'rm -rf "$t"' EXIT
check() { if (eval "$2"); then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
lay() { # lay <files to ship beside the DLL>...: a new <base> in $b, then what installutil reports of a failure in $err
  b="$(mktemp -d -p "$t")/a base" d="$b/Miscellaneous/InstallationFiles"
  mkdir -p "$d" "$b/Samples" && cp "$p/bin/Debug/net48/HowDoI.InstallSamples.dll" "$@" "$d"
  for n in "${names[@]}"; do (cd "$b/Samples" && echo "$n" > f && zip -qm "$n.zip" f); done
  err=$(cd "$d" && mono /usr/lib/mono/4.5/installutil.exe HowDoI.InstallSamples.dll 2>&1 >/dev/null)
}
lay stubs/7z.exe
check "each archive unpacks into its folder" '[ -z "$err" ] && for n in "${names[@]}"; do [ "$(cat "$b/Samples/$n/f")" = "$n" ] || exit 1; done'
lay
check "a missing 7z.exe is passed over" '[ -z "$err" ] && [ "$(ls "$b/Samples" | grep -vc zip$)" = 0 ]'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
