#!/bin/bash
# Starts the site as the README does and checks both pages over HTTP.
cd "$(dirname "$0")/.."
setsid ./run.sh tests/articles.sql &
pid=$!
trap 'kill -- -$pid' EXIT
get() { curl -sfm 30 "http://127.0.0.1:8080/$1"; }
pass=0 fail=0
check() { if [[ $2 == *"$3"* ]]; then ((pass++)); else ((fail++)); echo "FAIL: $1"; fi; }
for i in {1..60}; do ticker=$(get Default2.aspx) && break; sleep 1; done
check ticker "$ticker" 'start();><a href="default3.aspx?x=1">Rates &amp; &lt;b&gt;</a>  &nbsp;&nbsp;&nbsp;<a href="default3.aspx?x=2">Rain</a>'
link=$(grep -o 'default3[^"]*' <<<"$ticker" | tail -1)
check article "$(get "$link") $(get images/blank.png | wc -c)" '"art"><b>Rain</b><br>Wet.</br><img src="images/blank.png" height=200 width=200 /><br></div></body></html> 67'
check 'no article' "$(get default3.aspx)" '"art"></div>'
echo "$pass passed, $fail failed"
((fail == 0))
